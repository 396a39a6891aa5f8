using System;
using System.Linq;
using UnityEngine;

// セーブデータ（PlayerPrefs）の管理
public class PPMng
{
  private static PPMng instance;
  public static PPMng Instance
  {
    get
    {
      if (instance == null)
      {
        instance = new PPMng();
      }
      return instance;
    }
  }

  public int iNowlv;
  public int iNowStoryNo;
  public int iNowStoryPercentage;
  public int iNowExp;
  public int iEndCompleted;
  public int iOpeningState;
  public int iHaveMoney;
  public int iHaveItem1;
  public int iHaveItem2;
  public int iReview;
  public int iClubActType;
  public int iLoveCharaNo;
  public int iAudioSetting;
  public char[] cViewedStorys;
  public char[] cPurchasedItems;
  public char[] cCharProfBtnOpenAry;
  public char[] cStillBtnOpenAry;
  public DateTime dtBeforeGachaTime;

  //====================
  //      レベル・ストーリー
  //====================
  public void getPPNowLv() { iNowlv = PlayerPrefs.GetInt("NowLv", 1); }
  public void setPPNowLv(int iLv)
  {
    iNowlv = iLv;
    PlayerPrefs.SetInt("NowLv", iLv);
  }

  // ストーリーの分岐番号（ストーリーシーンが決める）
  public void getPPNowStoryNo() { iNowStoryNo = PlayerPrefs.GetInt("NowStoryNo", 1); }

  public void getPPNowStoryPercentage() { iNowStoryPercentage = PlayerPrefs.GetInt("NowStoryPercentage", 1); }
  public void setPPNowStoryPercentage(int iPer)
  {
    iNowStoryPercentage = iPer;
    PlayerPrefs.SetInt("NowStoryPercentage", iPer);
  }

  public string getStoryCSVName() { return PlayerPrefs.GetString("StoryCSVName", "1_1_1"); }
  public void setStoryCSVName(string strName) { PlayerPrefs.SetString("StoryCSVName", strName); }

  // ストーリーパネルから見るストーリー
  public void setStoryCSVNameFromPopUp(string strName) { PlayerPrefs.SetString("StoryCSVNameFromPopUp", strName); }

  public void getPPExp() { iNowExp = PlayerPrefs.GetInt("Exp", 0); }
  public void setPPExp(int iExp)
  {
    iNowExp = iExp;
    PlayerPrefs.SetInt("Exp", iExp);
  }
  public void setPPAddExp(int iExp) { setPPExp(iNowExp + iExp); }

  public void getPPEndComp() { iEndCompleted = PlayerPrefs.GetInt("EndComp", 0); }
  public void setPPEnd(int iEnd)
  {
    iEndCompleted = iEnd;
    PlayerPrefs.SetInt("EndComp", iEnd);
  }

  // 0:オープニング前 1:ゲーム中 2:ストーリーシーンへ
  public void getPPOpeningState() { iOpeningState = PlayerPrefs.GetInt("OpeningState", 0); }
  public void setPPOpeningState(int iState)
  {
    iOpeningState = iState;
    PlayerPrefs.SetInt("OpeningState", iState);
  }

  public void getPPNowClubActType() { iClubActType = PlayerPrefs.GetInt("ClubActType", 0); }

  public void getLoveCharaNo() { iLoveCharaNo = PlayerPrefs.GetInt("LoveCharaNo", 0); }
  public void setLoveCharaNo(int iNo)
  {
    iLoveCharaNo = iNo;
    PlayerPrefs.SetInt("LoveCharaNo", iNo);
  }

  //====================
  //      フラグの文字列（'0' / '1'）
  //====================
  public void getPPViewedStory() { cViewedStorys = getFlags("ViewedStory", 50); }
  public void getPPCharProfBtns() { cCharProfBtnOpenAry = getFlags("CharProfBtnOpened", 4); }
  public void getPPCharStillBtns() { cStillBtnOpenAry = getFlags("StillBtnOpened", 15); }
  public void getPPPurchasedItem() { cPurchasedItems = getFlags("PurchasedItem", 6); }

  private char[] getFlags(string strKey, int iLength)
  {
    return PlayerPrefs.GetString(strKey).PadRight(iLength, '0').ToCharArray();
  }

  public void upDateStringPrefs(string strKey, int iNo, int iLength)
  {
    upDateStringPrefsChar(strKey, iNo, iLength, '1');
  }

  public void upDateStringPrefsChar(string strKey, int iNo, int iLength, char cFlg)
  {
    char[] cFlags = getFlags(strKey, iLength);
    cFlags[iNo] = cFlg;
    PlayerPrefs.SetString(strKey, new string(cFlags));
  }

  // 購入済みアイテムの数
  public int getPPHavePurchaseItem()
  {
    return PlayerPrefs.GetString("PurchasedItem").Count(c => c == '1');
  }

  //====================
  //      お金・アイテム
  //====================
  public void getPPHaveMoney() { iHaveMoney = PlayerPrefs.GetInt("HaveMoney", 0); }
  public void setPPHaveMoney(int iMoney)
  {
    iHaveMoney = iMoney;
    PlayerPrefs.SetInt("HaveMoney", iMoney);
  }
  public void setPPAddMoneyPlus(int iMoney) { setPPHaveMoney(iHaveMoney + iMoney); }

  public void getPPHaveItem()
  {
    iHaveItem1 = PlayerPrefs.GetInt("HaveItem1", 0);
    iHaveItem2 = PlayerPrefs.GetInt("HaveItem2", 0);
  }
  public void setPPHaveItem1(int iNum)
  {
    iHaveItem1 = iNum;
    PlayerPrefs.SetInt("HaveItem1", iNum);
  }
  public void setPPHaveItem2(int iNum)
  {
    iHaveItem2 = iNum;
    PlayerPrefs.SetInt("HaveItem2", iNum);
  }

  // アイテム１の使用経過時間
  public float getPPItemRestTime() { return PlayerPrefs.GetFloat("ItemRestTime", 0); }
  public void setPPItemRestTime(float fTime) { PlayerPrefs.SetFloat("ItemRestTime", fTime); }

  //====================
  //      フード・ガチャ
  //====================
  public string getPPELastFoodAppearTime() { return PlayerPrefs.GetString("LastFoodAppearTime"); }
  public void setPPLastFoodAppearTime(string strTicks) { PlayerPrefs.SetString("LastFoodAppearTime", strTicks); }

  // フードの種類ごとの出現数
  public void setPPAddFoodAppearNum(int iFoodType)
  {
    PlayerPrefs.SetInt("FoodAppearNum" + iFoodType, PlayerPrefs.GetInt("FoodAppearNum" + iFoodType) + 1);
  }
  public void setPPInitFoodAppearNum(int iFoodType) { PlayerPrefs.SetInt("FoodAppearNum" + iFoodType, 0); }

  public int getPPGachaGagePoint() { return PlayerPrefs.GetInt("GachaGagePoint", 5); }
  public void setPPGachaGagePoint(int iPoint) { PlayerPrefs.SetInt("GachaGagePoint", iPoint); }

  public DateTime getPPELastGachaTime()
  {
    string strTime = PlayerPrefs.GetString("LastGachaTime");
    dtBeforeGachaTime = strTime == string.Empty ? DateTime.Now : DateTime.Parse(strTime);
    return dtBeforeGachaTime;
  }
  public void setPPELastGachaTime(string strTime) { PlayerPrefs.SetString("LastGachaTime", strTime); }

  //====================
  //      設定・ポップアップ
  //====================
  // 1:オン 2:オフ
  public void getPPAudioSetting() { iAudioSetting = PlayerPrefs.GetInt("AudioSetting", 1); }
  public void setPPAudioSetting(int iSetting)
  {
    iAudioSetting = iSetting;
    PlayerPrefs.SetInt("AudioSetting", iSetting);
  }

  // 0:未レビュー 1:レビューした 2:お礼済み
  public void getPPReview() { iReview = PlayerPrefs.GetInt("Review", 0); }
  public void setPPReview(int iState)
  {
    iReview = iState;
    PlayerPrefs.SetInt("Review", iState);
  }

  public bool getPopUpStoryHistryPanel() { return PlayerPrefs.GetInt("PopUpStoryHistryPanel") == 1; }
  public void setPopUpStoryHistryPanel(bool bOpen) { PlayerPrefs.SetInt("PopUpStoryHistryPanel", bOpen ? 1 : 0); }
  public bool getPopUpStoryHistryPanelED() { return PlayerPrefs.GetInt("PopUpStoryHistryPanelED") == 1; }
  public void setPopUpStoryHistryPanelED(bool bOpen) { PlayerPrefs.SetInt("PopUpStoryHistryPanelED", bOpen ? 1 : 0); }

  // スチル番号（99:なし）
  public int getStillBonus() { return PlayerPrefs.GetInt("StillBonus", 99); }
  public void setStillBonus(int iStillNo) { PlayerPrefs.SetInt("StillBonus", iStillNo); }
  public int getStillGet() { return PlayerPrefs.GetInt("StillGet", 99); }
  public void setStillGet(int iStillNo) { PlayerPrefs.SetInt("StillGet", iStillNo); }

  //====================
  //      リセット
  //====================
  // ゲームの進み具合を消す（購入済みアイテムと音の設定は残す）
  public void setPPResetGameData()
  {
    string strPurchased = PlayerPrefs.GetString("PurchasedItem");
    int iAudio = PlayerPrefs.GetInt("AudioSetting", 1);
    PlayerPrefs.DeleteAll();
    PlayerPrefs.SetString("PurchasedItem", strPurchased);
    PlayerPrefs.SetInt("AudioSetting", iAudio);
    PlayerPrefs.Save();
  }

  // 全部消す
  public void setPPResetGameDataTest()
  {
    PlayerPrefs.DeleteAll();
    PlayerPrefs.Save();
  }
}
