using UnityEngine;

// ガチャ（ハムパネル）: ゲージのポイントを一つ使ってアイテムを一つもらう
public class GachaMng : MonoBehaviour
{
  public UISprite[] uisHungryLv;

  void Awake()
  {
    uisHungryLv = new UISprite[5];
    for (int i = 0; i < 5; i++)
    {
      uisHungryLv[i] = transform.FindChild("HungryLv/" + (i + 1)).gameObject.GetComponent<UISprite>();
      uisHungryLv[i].spriteName = i < PPMng.Instance.getPPGachaGagePoint() ? "hamu_gage1" : "hamu_gage2";
    }
    transform.FindChild("DrawBtn").gameObject.GetComponent<BtnMng>().goTarget = gameObject;
  }

  // ガチャを引く
  void drawGacha()
  {
    if (PPMng.Instance.getPPGachaGagePoint() <= 0)
    {
      return;
    }
    GameMng gcGame = GameObject.Find("GameMng").GetComponent<GameMng>();
    gcGame.reduceGachaPoint();
    if (Random.Range(0, 2) == 0)
    {
      PPMng.Instance.setPPHaveItem1(PPMng.Instance.iHaveItem1 + 1);
    }
    else
    {
      PPMng.Instance.setPPHaveItem2(PPMng.Instance.iHaveItem2 + 1);
    }
    gcGame.setOneShot("item_get");
  }
}
