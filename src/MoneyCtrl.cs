using UnityEngine;

// コイン: タップしたらお金になる
public class MoneyCtrl : MonoBehaviour
{
  public int iMoney = 1;

  void OnClick()
  {
    PPMng.Instance.setPPAddMoneyPlus(iMoney);
    GameObject.Find("GameMng").GetComponent<GameMng>().getCoinSound();
    Destroy(gameObject);
  }
}
