using UnityEngine;

// スチル獲得パネルの SNS ボタン: 共有シートに渡し、戻ったらアイテムをもらえるようにする
public class SNSShare : MonoBehaviour
{
  void OnClick()
  {
    GameObject.Find("GameMng").GetComponent<GameMng>().bNowSNSShare = true;
    ShareSheet.Share("スチルをゲットしたよ！");
  }
}
