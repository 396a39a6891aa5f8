using UnityEngine;

// ボタン: タップされたらメソッド名を引数と一緒に送る
public class BtnMng : MonoBehaviour
{
  public string strFunctionName;
  public string[] strArrArg;
  // 送り先（空ならゲーム管理）
  public GameObject goTarget;

  void OnClick()
  {
    GameObject goSend = goTarget ? goTarget : GameObject.Find("GameMng");
    goSend.SendMessage(strFunctionName, strArrArg);
  }
}
