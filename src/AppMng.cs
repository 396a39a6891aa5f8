using UnityEngine;

// アプリの情報（ストアの URL）
public class AppMng : MonoBehaviour
{
  public string AppStoreUrl = "https://app-provider.example/smartphone_app/review_ios.html";
  public string AndroidReviewUrl = "https://app-provider.example/smartphone_app/review_android.html";
}
