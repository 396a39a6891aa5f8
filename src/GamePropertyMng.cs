using System;
using System.Collections.Generic;
using UnityEngine;
using MyLibrary.MyDataType;

// ゲーム管理の値と設定（GameMng の親）
public class GamePropertyMng : MonoBehaviour
{
#region インスペクター
  public GameObject goPanel1;
  public GameObject goPanel2;
  public GameObject goPanel3;
  public GameObject goPanel4;
  public GameObject goPanel5;
  public GameObject goWhiteEndFade;
  public GameObject goAllNoneActive;
  public UISprite uisAllNoneActive;
  public GameObject goTapParticle;
#endregion

#region オブジェクト
  public GameObject goUIRoot;
  public GameObject goWallTop;
  public GameObject goWallDown;
  public GameObject goWallRight;
  public GameObject goWallLeft;
  public GameObject goTmp;
  public GameObject goOp;
  public GameObject goBg;
  public GameObject goEd;
  public GameObject goHamuGage;
  public GameObject goCountTime;
  public GameObject[] goHamuGagePoint;
  public GameObject goPopUpHamuPanel;
  public GameObject goPopUpBgBlack;
  public GameObject goPurchaseConfirmPanel;
  public GameObject goPurchasePanel;
  public GameObject goSpecialPanel;
  public GameObject goStillBonusPanel;
  public GameObject goStillGetPanel;
  public GameObject goPopUpAfterMovieCMPanel;
  public GameObject goCharaPanel;
  public GameObject goStoryHistryPanel;
  public GameObject goItemPanel;
  public GameObject goThankYouReviewPopUp;
  public GameObject goItemUseBg;
  public GameObject goFadeInOut;
  public TweenAlpha twaFadeInOut;
  public UILabel uilTimeLabel;
  public UILabel uilItemPrice1;
  public UILabel uilItemPrice2;
  public UILabel uilItemPrice3;
  public UILabel uilItemPrice4;
  public UILabel uilItemPrice5;
  public UILabel uilItemPrice6;
  public UILabel uilPurchaseItemHaveNoLabel;
  public AudioSource asBgm;
  public AudioSource asOneShot;

  public AppMng gcApp;
  public CharaCtrl gcChara;
  public Help gcHelp;
  public GachaMng GachaM;

  public ObjHeaderType S_Header;
  public ObjFooterType S_Footer;
  public ObjCharaType S_ObjChara;
  public ObjPopUpHelp S_Help;
  public ObjPopUpSetting S_Setting;

  public string strGameResPath = "Game/";
  public string strCommonResPath = "Common/";
#endregion

#region フラグ
  public bool bNowEnd = false;
  public bool bEnding = false;
  public bool bEndingEnd = false;
  public bool bLvUp = false;
  public bool bGotoStory = true;
  public bool bPopUpFlg = false;
  public bool bNextPopUpPurchase = false;
  public bool bCountDownFlg = false;
  public bool bItemUseFlg = false;
  public bool bItemUseFlg2 = false;
  public bool bNowSNSShare = false;
#endregion

#region ゲームの値
  // ガチャゲージの回復間隔（秒）
  public float fTimeSpan = 300f;
  public TimeSpan ts = new TimeSpan(0, 5, 0);

  // フード
  public List<ObjFoodType> listFoodAppear = new List<ObjFoodType>();
  public List<string> listFoodEat = new List<string>();
  public int iListFoodNum = 0;
  public int iFoodMaxNum = 10;
  public float fFoodAppearTime = 5f;
  public float fFoodAppearTimeItem = 1f;
  public float fFoodInterval = 5f;
  public float fFoodAppearTimer = 0;
  public int iFoodNRate = 80;
  public int iFoodRRate = 17;
  public int iFoodSRRate = 3;
  public int iFoodNRateItem = 50;
  public int iFoodRRateItem = 35;
  public int iFoodSRRateItem = 15;
  public float[] fArrFoodSpec;

  // アイテム
  public float fItemUseTimer = 0;
  public float fItemUseTime = 60f;
  public float fItemUseTime2 = 60f;

  // お金
  public Vector3 v3MoneyPos;
  public int[] iCoinGetNums;
  public float fCoinFallTime = 0.2f;

  // 経験値
  public int iMaxLv = 7;
  public int iNeedExpNextLv;
  public int iNeedExpStory30;
  public int iNeedExpStory60;
  public int iNeedExpStory80;

  // キャラの立ち位置
  public Vector3 v3CharaPos;
#endregion

  // キャラの立ち位置を取る（下の壁の真ん中）
  public void setCharaPosData()
  {
    v3CharaPos = new Vector3(0, goWallDown.transform.localPosition.y, 0);
  }

  // 現在のレベルで必要な経験値と、ストーリーが進む 30/60/80% の値を取る
  public void getNextLvExp()
  {
    iNeedExpNextLv = PPMng.Instance.iNowlv * 100;
    iNeedExpStory30 = iNeedExpNextLv * 30 / 100;
    iNeedExpStory60 = iNeedExpNextLv * 60 / 100;
    iNeedExpStory80 = iNeedExpNextLv * 80 / 100;
  }

  // フードの種類（1～12）ごとの経験値とコインの数 N:1,10 R:2～9 SR:11,12
  public void setFoodSpec()
  {
    fArrFoodSpec = new float[] { 0, 5, 10, 10, 10, 10, 10, 10, 10, 10, 5, 30, 30 };
    iCoinGetNums = new int[] { 0, 1, 2, 2, 2, 2, 2, 2, 2, 2, 1, 5, 5 };
  }
}
