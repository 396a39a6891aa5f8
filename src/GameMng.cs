using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MyLibrary;
using MyLibrary.MyDataType;

public class GameMng : GamePropertyMng
{
#region 定義
  private char[] aryStillPreAllGeted = { '1', '1', '1', '1', '1', '1', '1', '1', '1', '1', '1', '1', '0', '0', '0' };

  private AudioSource asUIRoot;
  // push
  private FelloPush felloP;
  private DateTime appLastStopTime;
  private DateTime pushTime;

  private bool bPauseJudge = false;

  private bool bAfterCMFlg = false;
 
  // test
  public UILabel uilTest;

  // IAP
  [HideInInspector]
  public string sItemPrice1;
  [HideInInspector]
  public string sItemPrice2;
  [HideInInspector]
  public string sItemPrice3;
  [HideInInspector]
  public string sItemPrice4;
  [HideInInspector]
  public string sItemPrice5;
  [HideInInspector]
  public string sItemPrice6;
#endregion




  //============================================================
  //
  //          ゲームメイン関数
  //
  //============================================================
  //====================
  //      メイン関数
  //====================
  //初期値をセットする関数
  void Awake()
  {
    goWallTop = GameObject.Find("WallTop");
    goWallDown = GameObject.Find("WallDown");
    goWallRight = GameObject.Find("WallRight");
    goWallLeft = GameObject.Find("WallLeft");
  }


  void Start()
  {
    //親オブジェクト参照
    goUIRoot = GameObject.Find("UI Root");

    // AppMangコンポーネント参照
    gcApp = GetComponent<AppMng>();

    // 音関連
    PPMng.Instance.getPPAudioSetting();   // 音の設定値を取る
    if (PPMng.Instance.iAudioSetting == 1) AudioListener.volume = 1; else AudioListener.volume = 0;

    //データをセーブでデータを取る
    PPMng.Instance.getPPNowLv(); // セーブデータの現在の画家Lvを取る
    PPMng.Instance.getPPNowStoryNo(); // セーブデータの現在のストーリーNoを取る
    PPMng.Instance.getPPNowStoryPercentage();//セーブデータの現在のストーリーの%数
    PPMng.Instance.getPPEndComp();//セーブデータのエンド到達度
    PPMng.Instance.getPPOpeningState();//セーブデータのオープニング状態判定

    PPMng.Instance.getPPHaveMoney();// セーブデータの所持金を取る
    PPMng.Instance.getPPHaveItem();//全アイテム取得
    PPMng.Instance.getPPReview();
    PPMng.Instance.getPPNowClubActType();//クラブタイプ取得
    PPMng.Instance.getLoveCharaNo();//ヒロインNoを取る
    PPMng.Instance.getPPViewedStory();//閲覧した場合のテロXML見れるやつ

    PPMng.Instance.getPPPurchasedItem();//購入済みのアイテムを取る
    PPMng.Instance.getPPCharProfBtns();//キャラの解放状況取得
    PPMng.Instance.getPPCharStillBtns();//スチルの解放状況取得

    // IAP設定
    addScreenMob();
    changeAppearProbabilityMob();
    changeAppearTimeSpan();
    removeAD();

    //小オブジェクト保存
    asUIRoot = goUIRoot.GetComponent<AudioSource>();



    //OpeningStateでオープニングを出すかゲームを出すか判断
    if (PPMng.Instance.iOpeningState == 1)
    {
      //ゲームセット
      setGameDisplay();
      
      //一定時間置いてたらフードを一気に出す
      string strEndTime = PPMng.Instance.getPPELastFoodAppearTime();
      if (strEndTime != null && strEndTime != string.Empty && PPMng.Instance.iNowlv < iMaxLv)
      {
        Int64 iEndTime = System.Convert.ToInt64(strEndTime);
        Int64 iNowTime = DateTime.Now.Ticks;
        Int64 iTmpTime = (iNowTime - iEndTime) / TimeSpan.TicksPerSecond;
        int iAppearNum = (int)(iTmpTime / fFoodAppearTime);
        if (iFoodMaxNum < iAppearNum + listFoodAppear.Count)
        {
          iAppearNum = iAppearNum - (listFoodAppear.Count + iAppearNum - iFoodMaxNum);
        }
        else if (iAppearNum < 0)
        {
          iAppearNum = 0;
        }
        for (int i = 0; i < iAppearNum; i++)
        {
          setAppearFood();
        }
      }
    }
    else if (PPMng.Instance.iOpeningState == 0)
    {
      //オープニングセット
      setOpeningDisplay();
    }
    else if (PPMng.Instance.iOpeningState == 2)
    {
      SceneManager.LoadScene("LoadGameToStoryScene");
    }

    // ホワイトフェード非表示
    goWhiteEndFade.SetActive(false);

    //PopUp_StoryPanelを開いてたらStoryPanelを開いておく
    if (PPMng.Instance.getPopUpStoryHistryPanel())
    {
      // ストーリーパネルを開く
      onOffFoter(new string[] { "1" });
      openPopUp(new string[] { "Story" });
    }

    if (PPMng.Instance.getPopUpStoryHistryPanelED())
    {
      // ストーリーパネルを開く
      onOffFoter(new string[] { "1" });
      openPopUp(new string[] { "Story" });
      PPMng.Instance.setPopUpStoryHistryPanelED(false);
    }

    // スチルボーナスのチェック
    if (!PPMng.Instance.getPopUpStoryHistryPanel())
    {
      stillBonusGet();
    }

  }
  
  public void allResetPrefs()
  {
    PPMng.Instance.setPPResetGameDataTest();
    Application.LoadLevel("LoadStoryToGameScene");
  }

  // push
  private void localpush()
  {

    felloP = GameObject.FindWithTag("Fello").GetComponent<FelloPush>();

    // 終了時間から３分後を設定
    pushTime = appLastStopTime.AddMinutes(3);

    if (PlayerPrefs.GetInt("localPushOn") == 1)
    {
      felloP.CancelLocalNotification("LongTimeSpan");
    }
      
    felloP.ScheduleLocalNotification("次のストーリーを見に行こう！", pushTime, "LongTimeSpan");
    PlayerPrefs.SetInt("localPushOn", 1);
    PlayerPrefs.Save();

  }

  void OnApplicationPause(bool isPause)
  {
    if (isPause)
    {
      bPauseJudge = true;
      appLastStopTime = DateTime.Now;

      // push
      localpush();



    }
    else
    {
      if (bPauseJudge)
      {
        bPauseJudge = false;

        // AppMangコンポーネント参照
        gcApp = GetComponent<AppMng>();

        //一定時間置いてたらフードを一気に出す
        string strEndTime = PPMng.Instance.getPPELastFoodAppearTime();
        if (strEndTime != null && strEndTime != string.Empty && PPMng.Instance.iNowlv < iMaxLv)
        {
          Int64 iEndTime = System.Convert.ToInt64(strEndTime);
          Int64 iNowTime = DateTime.Now.Ticks;
          Int64 iTmpTime = (iNowTime - iEndTime) / TimeSpan.TicksPerSecond;
          int iAppearNum = (int)(iTmpTime / fFoodAppearTime);
          if (iFoodMaxNum < iAppearNum + listFoodAppear.Count)
          {
            iAppearNum = iAppearNum - (listFoodAppear.Count + iAppearNum - iFoodMaxNum);
          }
          else if (iAppearNum < 0)
          {
            iAppearNum = 0;
          }
          for (int i = 0; i < iAppearNum; i++)
          {
            setAppearFood();
          }
        }
        if (S_Setting.goObj && PPMng.Instance.iReview == 1)
        {
          thankYouReviewPopUp();
        }

        // スチル獲得パネルからSNSシェアして戻ってきたらアイテムを付与する
        if (goStillGetPanel && bNowSNSShare)
        {
          bNowSNSShare = false;
          goStillGetPanel.transform.FindChild("Title").gameObject.GetComponent<UISprite>().spriteName = "still_get2";
          goStillGetPanel.transform.FindChild("StillIcon").gameObject.SetActive(false);
          goStillGetPanel.transform.FindChild("SNSBtn").gameObject.SetActive(false);
          goStillGetPanel.transform.FindChild("CloseBtn").gameObject.transform.SetLocalPositionX(0);
          PPMng.Instance.setPPHaveItem1(PPMng.Instance.iHaveItem1 + 1);
        }

      }
      popUpFlgOff();
    }

  }

  //アプリが終了した時
  void OnApplicationQuit()
  {
    popUpFlgOff();
  }

  //セーブデータにポップアップを開いていることを保存する
  void popUpFlgOff()
  {
    if (PPMng.Instance.getPopUpStoryHistryPanel())
    {
      PPMng.Instance.setPopUpStoryHistryPanel(false);
    }
  }

  //アプリが起動してる間ずっと
  void Update()
  {
    if (bItemUseFlg == true)
    {
      fItemUseTimer += Time.deltaTime;
      if (fItemUseTimer <= fItemUseTime)
      {
        PPMng.Instance.setPPItemRestTime(this.fItemUseTimer);
        fFoodInterval = fFoodAppearTimeItem;
      }
      else
      {
        setItemUse1End();
      }
    }
    else
    {
      fFoodInterval = fFoodAppearTime;
    }
    if (PPMng.Instance.iOpeningState == 1 && listFoodAppear.Count < iFoodMaxNum)
    {
      fFoodAppearTimer += Time.deltaTime;
      if (fFoodInterval <= fFoodAppearTimer)
      {
        fFoodAppearTimer = 0;
        setAppearFood();
      }
    }
    else
    {
      fFoodAppearTimer = 0;
    }
  }
  
  

  //============================================================
  //
  //          ゲーム管理関数
  //
  //============================================================
  //============================================================
  //      サウンド管理
  //============================================================
  //BGMのオブジェクトを作り、BGMを再生する
  public void setBgm(string strBgmName = "")
  {
    //BGM削除
    if (asBgm)
    {
      Destroy(asBgm);
      asBgm = null;
      Resources.UnloadUnusedAssets();

      if (strBgmName == string.Empty)
      {
        return;
      }
    }

    goTmp = GameObject.Find("BGM");
    asBgm = goTmp.AddComponent<AudioSource>();
    goTmp = null;
    asBgm.clip = Resources.Load("Sounds/" + strBgmName) as AudioClip;
    asBgm.loop = true;
    asBgm.volume = 1f;

    asBgm.Play();
  }

  //ワンショットSEのオブジェクトを作り、ワンショットSEを再生する
  public void setOneShot(string strSEName)
  {
    //終了したSE削除
    goTmp = GameObject.Find("Sound");
    AudioSource[] seArr = goTmp.GetComponents<AudioSource>();
    for (var i = 0; i < seArr.Length; i++)
    {
      if (seArr[i].isPlaying == false)
      {
        Destroy(seArr[i]);
        seArr[i] = null;
      }
    }
    Resources.UnloadUnusedAssets();

    //新しいSE生成
    asOneShot = goTmp.AddComponent<AudioSource>();
    goTmp = null;
    asOneShot.clip = Resources.Load("Sounds/" + strSEName) as AudioClip;
    asOneShot.PlayOneShot(asOneShot.clip);

  }

  //BGMを止める
  public void stopBGM()
  {
    if (asBgm)
    {
      Destroy(asBgm);
      asBgm = null;
      Resources.UnloadUnusedAssets();
    }
  }
  
  //============================================================
  //      各オブジェクトの生成命令
  //============================================================
  // オープニングオブジェクトを作る
  public void setOpeningDisplay()
  {
    // ネイティブ広告を非表示
    AdsManager.instance.NendAdNative_View(false);

    goPanel3.SetActive(true);
    goPanel4.SetActive(true);
    goPanel5.SetActive(true);
    setBgm("op");
    goOp = MyMethod.setInstantiate("Game/Opening/OpPanel");
    MyMethod.setParrent(ref goOp, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(2f, 0, 0));
  }

  IEnumerator scScreenNativeAD()
  {
    if (!bNowEnd)
    {
      yield return new WaitForSeconds(0.2f);
      AdsManager.instance.NendAdNative_View(true);
    }
  }

  // ゲームオブジェクトを作る
  public void setGameDisplay()
  {
    // ネイティブ広告を表示
    if (!bNowEnd)
    {
      if (AdsManager.instance.AdsViewFlg == 1)
      {
        AdsManager.instance.NendAdNative_View(true);
      }
      else
      {
        AdsManager.instance.NendAdNative_View(false);
      }
    }

    //オープニングを消す
    Destroy(goOp);

    //ゲームスタートフラグを通す
    PPMng.Instance.setPPOpeningState(1);

    //キャラポジデータを取る
    setCharaPosData();

    // ゲーム関連オブジェクト生成
    createBg();
    createChara();
    setHeader();
    setFooter();

    //経験値ガイジデータを取る
    getNextLvExp();//レベルごとの最大経験値を取る
    PPMng.Instance.getPPExp();//現在の経験値をセーブデータから取る
    setExpGuage();

    //フードのスペック データを取る
    setFoodSpec();

    //フードの出てくるフレームをいれる
    fFoodInterval = fFoodAppearTime;

    //アイテム途中からアイテムが気になっていた場合
    setItemUse1OnMidway();

    // 新規プレーヤーならフードを最大数出現させる
    if (PPMng.Instance.iNowlv == 1 && PPMng.Instance.iNowExp == 0 && PPMng.Instance.iOpeningState == 1)
    {
      for (int i = 0; i < iFoodMaxNum; i++)
      {
        setAppearFood();
      }

      // 次のストーリーへ進まれるのを促す
      if (PPMng.Instance.iEndCompleted <= 0 && !PPMng.Instance.getPopUpStoryHistryPanel())
      {
        ctrlPopUpHelp(true);
      }
      else
      {
        if (PPMng.Instance.getStillGet() == 13) createPopUp("StillGet");
        StartCoroutine("scScreenNativeAD");
      }
    }
    else
    {
      StartCoroutine("scScreenNativeAD");
    }

    // アイテム使用中はアイテムのBGMのまま
    if (!bItemUseFlg) setMainBGM(PPMng.Instance.iClubActType);

    if (PPMng.Instance.cPurchasedItems[4] != '1')
      AdsManager.instance.ctrlShowBanner(1, true);

  }

  //アイテム途中からアイテムが気になっていた場合
  public void setItemUse1OnMidway()
  {
    fItemUseTimer = PPMng.Instance.getPPItemRestTime();
    if (0 < fItemUseTimer)
    {
      string[] strArrArg = { "0" };
      setItemUse1(strArrArg);
    }
  }

  //クラブ活動ごとのメインBGMを取る
  public void setMainBGM(int iClubNo)
  {
    setBgm("play1");
    switch (iClubNo)
    {
      case 1:
        setBgm("play2");
        break;
      case 2:
        setBgm("play3");
        break;
      default:
        setBgm("play1");
        break;
    }
  }

  // ヘッダー関連オブジェクトを作る
  public void setHeader()
  {
    S_Header.goObj = MyMethod.setInstantiate(strGameResPath + "Header");
    MyMethod.setParrent(ref S_Header.goObj, ref goPanel3, new Vector3(1f, 1f, 1f), new Vector3(-12.2f, -12.02f, 0));

    S_Header.S_Status.goObj = S_Header.goObj.transform.FindChild("Status").gameObject;
    getHeaderStatusProperty(ref S_Header.S_Status);
    setStatusLvPoint();
    setStageSprite();

    // ハムレーションゲージオブジェクト作る
    setHamuGage();
  }


  // ヘッダーボタンのプロパティをまとめる
  public void getHeaderBtnProperty(ref ObjHeaderBtn S_HBtn)
  {
    S_HBtn.bmObj = S_HBtn.goObj.GetComponent<BtnMng>();
  }

  //ステータスのプロパティをまとめる
  public void getHeaderStatusProperty(ref ObjHeaderStatus S_HStatus)
  {
    S_HStatus.goExp = S_HStatus.goObj.transform.FindChild("Exp").gameObject;
    S_HStatus.goExpText = S_HStatus.goObj.transform.FindChild("ExpTxt").gameObject;
    S_HStatus.goLv = S_HStatus.goObj.transform.FindChild("Lv").gameObject;
    S_HStatus.goLvs = getChildren(S_HStatus.goLv);
    S_HStatus.uisLvs = new UISprite[S_HStatus.goLvs.Length];
    for (int i = 0; i < S_HStatus.goLvs.Length; i++)
    {
      S_HStatus.uisLvs[i] = S_HStatus.goLvs[i].GetComponent<UISprite>();
    }

    S_HStatus.goMoneyText = S_HStatus.goObj.transform.FindChild("MoneyTxt").gameObject;
    S_HStatus.uisExp = S_HStatus.goExp.GetComponent<UISprite>();
    S_HStatus.uilExpText = S_HStatus.goExpText.GetComponent<UILabel>();
    S_HStatus.uilMoneyText = S_HStatus.goMoneyText.GetComponent<UILabel>();
    S_HStatus.uilMoneyText.text = PPMng.Instance.iHaveMoney.ToString();

    S_HStatus.goStage = S_HStatus.goObj.transform.FindChild("Stage").gameObject;
    S_HStatus.uisStage = S_HStatus.goStage.GetComponent<UISprite>();

    S_HStatus.goStatusGaugePoint = S_HStatus.goObj.transform.FindChild("statusGaugePoint").gameObject;
    S_HStatus.uisStatusGaugePoint = S_HStatus.goStatusGaugePoint.GetComponent<UISprite>();

    setIconSprite(S_HStatus.uisStatusGaugePoint);
  }

  //経験値ガイジを設定
  public void setExpGuage()
  {
   
    //経験値ガイジを設定する
    if ((PPMng.Instance.iNowlv + 1) <= iMaxLv)
    {
      S_Header.S_Status.uilExpText.text = PPMng.Instance.iNowExp.ToString() + '/' + iNeedExpNextLv.ToString();
      float fNowExpPar = (float)PPMng.Instance.iNowExp / iNeedExpNextLv;
      S_Header.S_Status.uisExp.fillAmount = fNowExpPar;
    }
    else
    {
      S_Header.S_Status.uilExpText.text = iNeedExpNextLv.ToString() + '/' + iNeedExpNextLv.ToString();
      S_Header.S_Status.uisExp.fillAmount = 1;
    }
  }

  public void setStatusLvPoint()
  {
    for (int i = 0; i < S_Header.S_Status.uisLvs.Length; i++)
    {
      S_Header.S_Status.uisLvs[i].spriteName = "status_story2";
    }
 
    for (int i = 0; i < PPMng.Instance.iNowlv; i++)
    {
      S_Header.S_Status.uisLvs[i].spriteName = "status_story1";
    }
  }
  
  //所持金の更新（値を加算 or 減算）
  public void updateHaveMoney(int iMoney)
  {
    PPMng.Instance.setPPHaveMoney(iMoney);
    updateMoneytext();
  }

  //所持金の更新（所持金値の更新）
  public void updateMoneytext()
  {
    S_Header.S_Status.uilMoneyText.text = PPMng.Instance.iHaveMoney.ToString();
  }

  public void setStageSprite()
  {
    if (PPMng.Instance.iNowlv <= 2)
    {
      S_Header.S_Status.uisStage.spriteName = "status_position1";
    }
    else if (PPMng.Instance.iNowlv == 6 || PPMng.Instance.iNowlv == 7) // 最終地点
    {
      if (PPMng.Instance.iNowStoryNo == 1 || PPMng.Instance.iNowStoryNo == 2)
      {
        S_Header.S_Status.uisStage.spriteName = "status_position2";
      }
      else
      {
        S_Header.S_Status.uisStage.spriteName = "status_position3";
      }
    }
    else if (PPMng.Instance.iNowStoryNo == 1)  // 中間地点
    {
      S_Header.S_Status.uisStage.spriteName = "status_position2";
    }
    else
    {
      S_Header.S_Status.uisStage.spriteName = "status_position3";
    }

  }

  private void setIconSprite(UISprite uisObj)
  {
  }

  // フッター関連オブジェクトを作る
  public void setFooter()
  {
    S_Footer.goObj = MyMethod.setInstantiate(strGameResPath + "Footer");
    MyMethod.setParrent(ref S_Footer.goObj, ref goPanel5, new Vector3(1f, 1f, 1f), new Vector3(0, 10f, 0));

    // 各オブジェクトを格納
    S_Footer.S_Item.goObj = S_Footer.goObj.transform.FindChild("Item").gameObject;
    S_Footer.S_Chara.goObj = S_Footer.goObj.transform.FindChild("Chara").gameObject;
    S_Footer.S_Story.goObj = S_Footer.goObj.transform.FindChild("Story").gameObject;
    S_Footer.S_Setting.goObj = S_Footer.goObj.transform.FindChild("Setting").gameObject;
    S_Footer.S_ChangeBtn.goObj = S_Footer.goObj.transform.FindChild("ChangeBtn").gameObject;


    // トゥイーンポジションを格納
    S_Footer.S_Item.twpObj = S_Footer.S_Item.goObj.GetComponent<TweenPosition>();
    S_Footer.S_Chara.twpObj = S_Footer.S_Chara.goObj.GetComponent<TweenPosition>();
    S_Footer.S_Story.twpObj = S_Footer.S_Story.goObj.GetComponent<TweenPosition>();
    S_Footer.S_Setting.twpObj = S_Footer.S_Setting.goObj.GetComponent<TweenPosition>();

    // オブジェクトの色を格納
    S_Footer.S_Item.uisObj = S_Footer.S_Item.goObj.GetComponent<UISprite>();
    S_Footer.S_Chara.uisObj = S_Footer.S_Chara.goObj.GetComponent<UISprite>();
    S_Footer.S_Story.uisObj = S_Footer.S_Story.goObj.GetComponent<UISprite>();
    S_Footer.S_Setting.uisObj = S_Footer.S_Setting.goObj.GetComponent<UISprite>();
    S_Footer.S_ChangeBtn.uisObj = S_Footer.S_ChangeBtn.goObj.GetComponent<UISprite>();

    // ボックスコライダーを格納
    S_Footer.S_Item.bcObj = S_Footer.S_Item.goObj.GetComponent<BoxCollider>();
    S_Footer.S_Chara.bcObj = S_Footer.S_Chara.goObj.GetComponent<BoxCollider>();
    S_Footer.S_Story.bcObj = S_Footer.S_Story.goObj.GetComponent<BoxCollider>();
    S_Footer.S_Setting.bcObj = S_Footer.S_Setting.goObj.GetComponent<BoxCollider>();
    S_Footer.S_ChangeBtn.bcObj = S_Footer.S_ChangeBtn.goObj.GetComponent<BoxCollider>();

    getFooterBtnProperty(ref S_Footer.S_Item);
    getFooterBtnProperty(ref S_Footer.S_Chara);
    getFooterBtnProperty(ref S_Footer.S_Story);
    getFooterBtnProperty(ref S_Footer.S_Setting);
    getFooterBtnProperty(ref S_Footer.S_ChangeBtn);
  }

  //フッターのプロパティをまとめる
  public void getFooterBtnProperty(ref ObjFooterBtn S_FBtn)
  {
    S_FBtn.bmObj = S_FBtn.goObj.GetComponent<BtnMng>();
    S_FBtn.twpObj = S_FBtn.goObj.GetComponent<TweenPosition>();
    S_FBtn.uisObj = S_FBtn.goObj.GetComponent<UISprite>();
  }

  //フッターボタンのオンオフ処理
  public void onOffFoter(string[] sNo)
  {
    // まずはすべてのトゥイーンポジションのアルファを有効
    S_Footer.S_Item.twpObj.enabled = true;
    S_Footer.S_Chara.twpObj.enabled = true;
    S_Footer.S_Story.twpObj.enabled = true;
    S_Footer.S_Setting.twpObj.enabled = true;

    // オンならプレイフォワードオフはプレイリバース
    if (sNo[0] == "1") //フッター出現処理
    {
      uisAllNoneActive.depth = 5;
      goAllNoneActive.SetActive(true);
      
      S_Footer.S_Item.twpObj.PlayForward();
      S_Footer.S_Chara.twpObj.PlayForward();
      S_Footer.S_Story.twpObj.PlayForward();
      S_Footer.S_Setting.twpObj.PlayForward();
      S_Footer.S_ChangeBtn.bmObj.strArrArg[0] = "2";
    }
    else //フッター非表示処理（カメラ解除モード）
    {
      uisAllNoneActive.depth = 20000;
      goAllNoneActive.SetActive(false);

      S_Footer.S_Item.twpObj.PlayReverse();
      S_Footer.S_Chara.twpObj.PlayReverse();
      S_Footer.S_Story.twpObj.PlayReverse();
      S_Footer.S_Setting.twpObj.PlayReverse();
      S_Footer.S_ChangeBtn.bmObj.strArrArg[0] = "1";
      GameObject[] goBlackBgs = GameObject.FindGameObjectsWithTag("BlackBg");
      foreach (GameObject goBlackBg in goBlackBgs)
      {
        Destroy(goBlackBg);
      }
    }
  }

  //フッター全体のオンオフ処理 一部だけのオンオフ処理がまざると挙動がうまく動かない
  private void footerBtnOnOff(bool Flg)
  {
    if(Flg)
    {
      S_Footer.goObj.transform.SetLocalPositionY(10f);
      S_Footer.S_Item.uisObj.color = new Color32(255, 255, 255, 255);
      S_Footer.S_Chara.uisObj.color = new Color32(255, 255, 255, 255);
      S_Footer.S_Story.uisObj.color = new Color32(255, 255, 255, 255);
      S_Footer.S_Setting.uisObj.color = new Color32(255, 255, 255, 255);
      S_Footer.S_ChangeBtn.uisObj.color = new Color32(255, 255, 255, 255);
      S_Footer.S_Item.bcObj.enabled = true;
      S_Footer.S_Chara.bcObj.enabled = true;
      S_Footer.S_Story.bcObj.enabled = true;
      S_Footer.S_Setting.bcObj.enabled = true;
      S_Footer.S_ChangeBtn.bcObj.enabled = true;
    }
    else
    {
      S_Footer.goObj.transform.SetLocalPositionY(-50f);
      S_Footer.S_Item.uisObj.color = new Color32(100, 100, 100, 255);
      S_Footer.S_Chara.uisObj.color = new Color32(100, 100, 100, 255);
      S_Footer.S_Story.uisObj.color = new Color32(100, 100, 100, 255);
      S_Footer.S_Setting.uisObj.color = new Color32(100, 100, 100, 255);
      S_Footer.S_ChangeBtn.uisObj.color = new Color32(100, 100, 100, 255);
      S_Footer.S_Item.bcObj.enabled = false;
      S_Footer.S_Chara.bcObj.enabled = false;
      S_Footer.S_Story.bcObj.enabled = false;
      S_Footer.S_Setting.bcObj.enabled = false;
      S_Footer.S_ChangeBtn.bcObj.enabled = false;
    }
  }

  // ハムレーションゲージ関連オブジェクトを作る
  private void setHamuGage()
  {
    goHamuGage = MyMethod.setInstantiate("Game/HamuGage");
    MyMethod.setParrent(ref goHamuGage, ref goPanel3, new Vector3(1f, 1f, 1f), new Vector3(148.5f, 324.9f, 0));

    // カウントダウンを格納
    goCountTime = goHamuGage.transform.FindChild("CountTime").gameObject;
    uilTimeLabel = goCountTime.transform.FindChild("TimeLabel").gameObject.GetComponent<UILabel>();


    if (bCountDownFlg)
      goCountTime.SetActive(true);
    else
      goCountTime.SetActive(false);

    firstChangeGachaGage();

    //ゲージ回復
    recoverGage();
  }

  //隔時で設定 when 時間経過でガチャ回数が増えていく
  private void recoverGage()
  {
    //今の時間を取る
    DateTime dtNow = DateTime.Now;

    // 差を求める
    TimeSpan spr = dtNow - PPMng.Instance.dtBeforeGachaTime;
    TimeSpan nspr = ts - spr;

    int iNow = PPMng.Instance.getPPGachaGagePoint();

    // ガチャPtが5個未満なら
    if (iNow < 5)
    {
      goCountTime.SetActive(true);
      this.uilTimeLabel.text = timeSpanFormatter(nspr, "mm:ss");
      bCountDownFlg = true;

      // 差が回復間隔を超えたら
      if (spr > ts)
      {
        iNow++;
        PPMng.Instance.setPPGachaGagePoint(iNow);

        // ゲージ個数をiNowの分表示させる
        for (int i = 0; i < iNow; i++)
          goHamuGagePoint[i].SetActive(true);

        if(goPopUpHamuPanel)
        {
          for (int i = 0;i < iNow; i++)
            GachaM.uisHungryLv[iNow - 1].spriteName = "hamu_gage1";
        }

        // 回復した間隔の分だけ時間を進める（離れていた間の残りは次の回で回復する）
        saveGachaTime(PPMng.Instance.dtBeforeGachaTime + ts);
      }
    }
    else
    {
      goCountTime.SetActive(false);
      bCountDownFlg = false;
    }

    Invoke("recoverGage", 1f);
  }

  private string timeSpanFormatter(TimeSpan ts, string format)
  {
    string retStr = format;

    // replace
    retStr = retStr.Replace("hh", ts.Hours.ToString("00"));
    retStr = retStr.Replace("h", ts.Hours.ToString("0"));
    retStr = retStr.Replace("mm", ts.Minutes.ToString("00"));
    retStr = retStr.Replace("m", ts.Minutes.ToString("0"));
    retStr = retStr.Replace("ss", ts.Seconds.ToString("00"));
    retStr = retStr.Replace("s", ts.Seconds.ToString("0"));

    return retStr;
  }

  //隔時で設定 when 初回起動
  private void firstChangeGachaGage()
  {
    //今の時間を取る
    DateTime dtNow = DateTime.Now;

    DateTime dtBef = PPMng.Instance.getPPELastGachaTime();

    TimeSpan nowspr = dtNow - dtBef;

    goHamuGagePoint = getChildren(goHamuGage, true);
    
    Int64 iTmpTime = nowspr.Ticks / TimeSpan.TicksPerSecond;
    int iGetPointNum = (int)(iTmpTime / fTimeSpan);
    if (5 < PPMng.Instance.getPPGachaGagePoint() + iGetPointNum)
    {
      PPMng.Instance.setPPGachaGagePoint(5);
      for (int i = 0; i < 5; i++)
        goHamuGagePoint[i].SetActive(true);
    }
    else if (iGetPointNum <= 0)
    {
      for (int i = 0; i < PPMng.Instance.getPPGachaGagePoint(); i++)
        goHamuGagePoint[i].SetActive(true);
    }
    //ガチャポイントに時間差から算出した数とセーブデータのガチャポイントをたす
    else
    {
      PPMng.Instance.setPPGachaGagePoint(PPMng.Instance.getPPGachaGagePoint() + iGetPointNum);
      if (PPMng.Instance.getPPGachaGagePoint() >= 5)
      {
        for (int i = 0; i < 5; i++)
          goHamuGagePoint[i].SetActive(true);

        bCountDownFlg = false;

      }
      else
      {
        for (int i = 0; i < PPMng.Instance.getPPGachaGagePoint(); i++)
          goHamuGagePoint[i].SetActive(true);

        bCountDownFlg = true;

        // 回復した間隔の分だけ時間を進める（残りは次の回復に回す）
        saveGachaTime(dtBef.AddSeconds(iGetPointNum * fTimeSpan));
      }
    }
  }

  private void saveGachaTime()
  {
    saveGachaTime(DateTime.Now);
  }

  private void saveGachaTime(DateTime dtTime)
  {
    //保存する
    PPMng.Instance.dtBeforeGachaTime = dtTime;
    PPMng.Instance.setPPELastGachaTime(PPMng.Instance.dtBeforeGachaTime.ToString());
  }

  // ゲージを減らす関数
  public void reduceGachaPoint()
  {
    int iNow = PPMng.Instance.getPPGachaGagePoint();
    if (iNow > 0)
    {
      if (goHamuGagePoint[iNow - 1].activeInHierarchy == true)
      {
        goHamuGagePoint[iNow - 1].SetActive(false);
      }

      if (goPopUpHamuPanel)
      {
        GachaM.uisHungryLv[iNow - 1].spriteName = "hamu_gage2";
      }

      iNow--;
      PPMng.Instance.setPPGachaGagePoint(iNow);

      if (!bCountDownFlg)
      {
        bCountDownFlg = true;
        saveGachaTime();
      }
    }
  }

  // 子要素を返す
  public GameObject[] getChildren(GameObject parrentObj, bool includeInactive = false)
  {
    return (from c in parrentObj.GetComponentsInChildren<Transform>(includeInactive)
            where c != parrentObj.transform
            select c.gameObject).ToArray();
  }

  //コインを取得したときにSEを鳴らす
  public void getCoinSound()
  {
    setOneShot("coin");
    updateMoneytext();
  }

  // バックグラウンドを作る
  public void createBg()
  {
    if(goBg)
    {
      Destroy(goBg);
      goBg = null;
      Resources.UnloadUnusedAssets();
    }
    
    switch (PPMng.Instance.iClubActType)
    {
      case 1:
        goBg = MyMethod.setInstantiate(strGameResPath + "Bg/GameBg1");
        break;
      case 2:
        goBg = MyMethod.setInstantiate(strGameResPath + "Bg/GameBg2");
        break;
      default:
        goBg = MyMethod.setInstantiate(strGameResPath + "Bg/GameBg");
        break;
    }

    if (goBg)
    {
      MyMethod.setParrent(ref goBg, ref goPanel1, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
    }
  }

  // キャラを作る
  public void createChara()
  {
    if (S_ObjChara.goObj)
    {
      Destroy(S_ObjChara.goObj);
      S_ObjChara.goObj = null;
      S_ObjChara = new ObjCharaType();
      gcChara = null;
      Resources.UnloadUnusedAssets();
    }
    
    S_ObjChara.goObj = MyMethod.setInstantiate(strGameResPath + "Chara/CharaGirl");
    MyMethod.setParrent(ref S_ObjChara.goObj, ref goPanel2, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));

    gcChara = S_ObjChara.goObj.GetComponent<CharaCtrl>();
  }

  //キャラのプロパティをまとめる
  public void setCharaProperty(ref ObjCharaType S_ObjChara)
  {
    S_ObjChara.CharaScript = S_ObjChara.goObj.GetComponent<CharaCtrl>();
    S_ObjChara.twpObj = S_ObjChara.goObj.GetComponent<TweenPosition>();
    S_ObjChara.goObjImgChara = S_ObjChara.goObj.transform.FindChild("ImgChara").gameObject;
    S_ObjChara.twpObjImgChara = S_ObjChara.goObjImgChara.GetComponent<TweenPosition>();
    S_ObjChara.uisObjImgChara = S_ObjChara.goObjImgChara.GetComponent<UISprite>();
    S_ObjChara.uisaObjImgChara = S_ObjChara.goObjImgChara.GetComponent<UISpriteAnimation>();
    S_ObjChara.goObjImgSerif = S_ObjChara.goObj.transform.FindChild("ImgSerif").gameObject;
    S_ObjChara.uisObjImgSerif = S_ObjChara.goObjImgSerif.GetComponent<UISprite>();
  }

  // キャラを消す
  public void CharaDestroy()
  {
    Destroy(S_ObjChara.goObj);
    S_ObjChara.goObj = null;
    S_ObjChara = new ObjCharaType();
    Resources.UnloadUnusedAssets();
  }

  // フード出現
  private void setAppearFood()
  {
    if (bEnding)
    {
      return;
    }
    int iRateN  = 0;
    int iRateR  = 0;
    int iRateSR = 0;

    if (bItemUseFlg == true)
    {
      iRateN  = iFoodNRateItem;
      iRateR  = iFoodRRateItem;
      iRateSR = iFoodSRRateItem;
    }
    else
    {
      iRateN  = iFoodNRate;
      iRateR  = iFoodRRate;
      iRateSR = iFoodSRRate;
    }

    //今回の出現をトータルに足す
    int iAppearTotal = iRateN + iRateR + iRateSR;
    int iVal = UnityEngine.Random.Range(1, iAppearTotal + 1);

    //いままでフードが何個出現されたかをセーブしておく
    if (iListFoodNum < Int32.MaxValue)
      ++iListFoodNum;
    else
      iListFoodNum = 1;

    float fVal = UnityEngine.Random.value;
    switch (PPMng.Instance.iNowlv)
    {
      case 1:
      case 2:
        if (iVal <= iRateSR)
        {
          MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 11, strGameResPath + "Food/Food11");
          PPMng.Instance.setPPAddFoodAppearNum(11);
        }
        else if (iVal <= iRateSR + iRateR)
        {
          if (fVal <= 0.25f)
          {
            MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 2, strGameResPath + "Food/Food2");
            PPMng.Instance.setPPAddFoodAppearNum(2);
          }
          else if (fVal <= 0.5f)
          {
            MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 4, strGameResPath + "Food/Food4");
            PPMng.Instance.setPPAddFoodAppearNum(4);
          }
          else if (fVal <= 0.75f)
          {
            MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 6, strGameResPath + "Food/Food6");
            PPMng.Instance.setPPAddFoodAppearNum(6);
          }
          else
          {
            MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 8, strGameResPath + "Food/Food8");
            PPMng.Instance.setPPAddFoodAppearNum(8);
          }

        }
        else
        {
          MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 1, strGameResPath + "Food/Food1");
          PPMng.Instance.setPPAddFoodAppearNum(1);
        }

        break;
      case 3:
      case 4:
      case 5:
      case 6:
      case 7:
        if (PPMng.Instance.iClubActType == 1)
        {
          if (iVal <= iRateSR)
          {
            MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 12, strGameResPath + "Food/Food12");
            PPMng.Instance.setPPAddFoodAppearNum(12);
          }
          else if (iVal <= iRateSR + iRateR)
          {
            if (fVal <= 0.5f)
            {
              MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 9, strGameResPath + "Food/Food9");
              PPMng.Instance.setPPAddFoodAppearNum(9);
            }
            else
            {
              MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 7, strGameResPath + "Food/Food7");
              PPMng.Instance.setPPAddFoodAppearNum(7);
            }
          }
          else
          {
            MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 10, strGameResPath + "Food/Food10");
            PPMng.Instance.setPPAddFoodAppearNum(10);
          }
        }
        else
        {
          if (iVal <= iRateSR)
          {
            MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 12, strGameResPath + "Food/Food12");
            PPMng.Instance.setPPAddFoodAppearNum(12);
          }
          else if (iVal <= iRateSR + iRateR)
          {
            if (fVal <= 0.5f)
            {
              MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 5, strGameResPath + "Food/Food5");
              PPMng.Instance.setPPAddFoodAppearNum(5);
            }
            else
            {
              MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 3, strGameResPath + "Food/Food3");
              PPMng.Instance.setPPAddFoodAppearNum(3);
            }
          }
          else
          {
            MyMethod.addListLastFood(ref listFoodAppear, iListFoodNum, 10, strGameResPath + "Food/Food10");
            PPMng.Instance.setPPAddFoodAppearNum(10);
          }
        }
        break;
      default:
        break;

    }

    fVal = 0;//初期化
    //どこにオブジェクトを出すか
    float iPosX = UnityEngine.Random.Range(-248, 248);
    float iPosY = UnityEngine.Random.Range(goWallDown.transform.localPosition.y, goWallTop.transform.localPosition.y);
    MyMethod.setParrent(ref listFoodAppear, ref goPanel2, new Vector3(1f, 1f, 1f), new Vector3(iPosX, iPosY, 0));

    Int64 iNowTime = DateTime.Now.Ticks;
    PPMng.Instance.setPPLastFoodAppearTime(iNowTime.ToString());
  }

  // フードが食べられた場合
  public void setFoodEat(string[] strArrArg)
  {
    //パーティクルを出す
    generateParticle(listFoodAppear[MyMethod.getFoodTargetNum(ref listFoodAppear, int.Parse(strArrArg[0]))].goObj);

    //タップしたオブジェクトを食べられたアニメーションに切り替える
    listFoodAppear[MyMethod.getFoodTargetNum(ref listFoodAppear, int.Parse(strArrArg[0]))].goObj.SendMessage("setTapStart");
    //キャラを動かす
    S_ObjChara.goObj.SendMessage("setFoodEatMove", strArrArg);
  }

  //お金を作る
  public void createMoney(int iFoodType, Vector3 v3Pos)
  {
    v3MoneyPos = v3Pos;
    StartCoroutine("scCreateMoney", iFoodType);
  }

  IEnumerator scCreateMoney(int iFoodType)
  {
    int iMoneyNum = iCoinGetNums[iFoodType];
    genCon();
    if (1 < iMoneyNum)
    {
      for (int i = 0; i < iMoneyNum - 1; i++)
      {
        yield return new WaitForSeconds(fCoinFallTime);
        genCon();
      }
    }
  }

  //お金のプレハブを作る
  public void genCon()
  {
    goTmp = MyMethod.setInstantiate(strGameResPath + "Money");
    MyMethod.setParrent(ref goTmp, ref goPanel2, new Vector3(0.5f, 0.5f, 0.5f), v3MoneyPos);
    goTmp = null;
  }

  //ポップアップストーリーパネルからストーリーシーンに移動
  public void goToStorySceneFromPopUpStoryPanel(string[] sArry) 
  {
    setOneShot("button");

    goWhiteEndFade.SetActive(true);
    
    // ゲーム管理シーンからストーリーシーンに渡すポップアップストーリーパネルのCSV情報
    PPMng.Instance.setStoryCSVNameFromPopUp(sArry[0]);
    StartCoroutine("scGoToStorySceneFromPopUpStoryPanel", sArry[0]);

  }

  // ストーリーシーンへの遷移処理
  public void goToStoryScene()
  {
    SceneManager.LoadScene("LoadGameToStoryScene");
  }

  IEnumerator scGoToStorySceneFromPopUpStoryPanel(string str)
  {
    if (PlayerPrefs.HasKey("StoryCSVNameFromPopUp"))
    {
      yield return new WaitForSeconds(1.5f);
      SceneManager.LoadScene("LoadGameToStoryScene");
    }
    else
    {
      goToStorySceneFromPopUpStoryPanel(new string[] { str });
    }
  }

  private string selectCSV()
  {
    return PPMng.Instance.iNowlv.ToString() + "_" + PPMng.Instance.iNowStoryNo.ToString() + "_" + PPMng.Instance.iNowStoryPercentage.ToString();
  }

  //画家Lvを上げる処理
  public void lvUpsetting()
  {
    PPMng.Instance.setPPNowLv(PPMng.Instance.iNowlv + 1);
    setStatusLvPoint();
    int ixp = PPMng.Instance.iNowExp - iNeedExpNextLv;
    PPMng.Instance.setPPExp(ixp);//余った経験値を現在の経験値として見なす
    getNextLvExp();//次のレベルに必要な経験値を取る
    setExpGuage();  // 次の経験値を更新する
  }

  // 画家レベルをストーリーを見たらあげるイメージ
  // タップした値の分経験値増加とか増やす機能とか
  public void addExp(int iFoodType)
  {
    // 終わってたらフードをクリアしてリターン
    if (bNowEnd)
    {
      for (int i = 0; i < listFoodEat.Count; i++)
      {
        listFoodAppear[MyMethod.getFoodTargetNum(ref listFoodAppear, int.Parse(listFoodEat[i]))].goObj.SendMessage("setTapReset");
      }
      listFoodEat = new List<string>();
      return;
    }

    int iTmp = 0;

    // アイテムを使用した場合のチェック
    if (bItemUseFlg2)
      iTmp = (int)(fArrFoodSpec[iFoodType]) * 2;
    else
      iTmp = (int)(fArrFoodSpec[iFoodType]);
    
    // 経験値アップアイテムを購入済みだったら
    if (PPMng.Instance.cPurchasedItems[0] == '1') 
      iTmp = (int)(iTmp * 1.5f);

    // 経験値を増やす
    PPMng.Instance.setPPAddExp(iTmp);

    //経験値ガイジを更新
    setExpGuage();
    //次のストーリーを見たらif文が回る

    string strStoryCSVName = PPMng.Instance.getStoryCSVName();

    // 条件がスト見た%で6個のスト見たCSV分に値があったら値を３個
    if (iNeedExpStory30 <= PPMng.Instance.iNowExp && PPMng.Instance.iNowStoryPercentage == 1 ||
     iNeedExpStory60 <= PPMng.Instance.iNowExp && PPMng.Instance.iNowStoryPercentage == 2||
     iNeedExpNextLv <= PPMng.Instance.iNowExp && PPMng.Instance.iNowStoryPercentage == 3)
    {
      switch (strStoryCSVName)
      {
        case "1_1_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("1_1_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 1, 50);

          break;

        case "1_1_2":
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("1_1_3");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 2, 50);

          break;

        case "1_1_3":
        case "1_9_1":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("2_1_1");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 4, 50);

          //画家レベルを上げる
          lvUpsetting();

          break;

        case "2_1_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("2_1_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 5, 50);
          break;

        case "2_1_2":
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("2_1_3");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 6, 50);

          break;

        case "2_1_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("3_1_0");
          //画家レベルを上げる
          lvUpsetting();
          break;

        case "2_9_1":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("3_1_0");
          //画家レベルを上げる
          lvUpsetting();
          break;

        case "3_1_0":
          PPMng.Instance.setStoryCSVName("3_1_0");
          break;

        case "3_1_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("3_1_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 9, 50);
          break;

        case "3_1_2":
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("3_1_3");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 10, 50);

          //スチルGET
          stillGeted(0);

          break;

        case "3_1_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("4_1_1");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 15, 50);

          //画家レベルを上げる
          lvUpsetting();
          break;

        case "3_9_1":
          PPMng.Instance.setPPNowStoryPercentage(1);

          if (PPMng.Instance.iClubActType == 1)
          {
            PPMng.Instance.setStoryCSVName("4_1_1");

            // 見たストーリーのリストに追加
            PPMng.Instance.upDateStringPrefs("ViewedStory", 15, 50);
          }
          else
          {
            PPMng.Instance.setStoryCSVName("4_2_1");

            // 見たストーリーのリストに追加
            PPMng.Instance.upDateStringPrefs("ViewedStory", 18, 50);
          }

          //画家レベルを上げる
          lvUpsetting();
          break;

        case "3_2_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("3_2_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 12, 50);

          //スチルGET
          stillGeted(1);
          break;

        case "3_2_2":
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("3_2_3");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 13, 50);
          break;

        case "3_2_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("4_2_1");
          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 18, 50);

          //画家レベルを上げる
          lvUpsetting();
          break;
        case "4_1_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("4_1_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 16, 50);
          break;

        case "4_1_2":
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("4_1_3");
          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 17, 50);
          break;

        case "4_1_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("5_1_1");
          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 22, 50);

          //画家レベルを上げる
          lvUpsetting();
          break;

        case "4_2_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("5_2_1");
          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 25, 50);


          //画家レベルを上げる
          lvUpsetting();
          break;

        case "4_9_1":
          PPMng.Instance.setPPNowStoryPercentage(1);
          if (PPMng.Instance.iNowStoryNo == 1)
          {
            PPMng.Instance.setStoryCSVName("5_1_1");
            // 見たストーリーのリストに追加
            PPMng.Instance.upDateStringPrefs("ViewedStory", 22, 50);

          }
          else
          {
            PPMng.Instance.setStoryCSVName("5_2_1");
            // 見たストーリーのリストに追加                                   
            PPMng.Instance.upDateStringPrefs("ViewedStory", 25, 50);

          }

          //画家レベルを上げる
          lvUpsetting();
          break;

        case "4_2_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("4_2_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 19, 50);

          break;

        case "4_2_2":
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("4_2_3");
          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 20, 50);

          break;

        case "5_1_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("5_1_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 23, 50);

          //スチルGET
          stillGeted(2);

          break;

        case "5_1_2":
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("5_1_3");
          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 24, 50);

          //スチルGET
          stillGeted(4);
          break;

        case "5_1_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("6_1_0");
          //画家レベルを上げる
          lvUpsetting();
          break;

        case "5_2_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("5_2_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 26, 50);

          break;

        case "5_2_2":
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("5_2_3");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 27, 50);


          break;

        case "5_2_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("6_2_0");
          //画家レベルを上げる
          lvUpsetting();
          break;

        case "6_1_0":
          PPMng.Instance.setStoryCSVName("6_1_0");
          break;
        case "6_1_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("6_1_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 29, 50);

          break;

        case "6_1_2":
          PPMng.Instance.setLoveCharaNo(1);
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("6_1_3");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 30, 50);

          // yukiともだちのスチルGET
          stillGeted(3);

          break;

        case "6_1_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("7_1_1");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 40, 50);


          //画家レベルを上げる
          lvUpsetting();
          break;

        case "6_2_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("7_1_1");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 40, 50);
          //画家レベルを上げる
          lvUpsetting();
          break;

        case "6_2_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("6_2_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 32, 50);

          break;

        case "6_2_2":
          PPMng.Instance.setLoveCharaNo(2);
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("6_2_3");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 33, 50);

          break;

        case "6_3_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("6_3_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 35, 50);

          break;

        case "6_3_2":
          PPMng.Instance.setLoveCharaNo(3);
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("6_3_3");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 36, 50);

          //nagiともだちのスチルGET
          stillGeted(4);

          break;

        case "6_3_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("7_3_1");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 41, 50);

          //画家レベルを上げる
          lvUpsetting();
          break;

        case "6_4_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("6_4_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 38, 50);

          break;

        case "6_4_2":
          PPMng.Instance.setLoveCharaNo(4);
          PPMng.Instance.setPPNowStoryPercentage(3);
          PPMng.Instance.setStoryCSVName("6_4_3");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 39, 50);

          break;

        case "6_4_3":
          PPMng.Instance.setPPNowStoryPercentage(1);
          PPMng.Instance.setStoryCSVName("7_3_1");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 41, 50);

          //画家レベルを上げる
          lvUpsetting();
          break;

        case "7_1_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("7_1_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 42, 50);

          //スチルGET
          stillGeted(6);

          break;

        case "7_3_1":
          PPMng.Instance.setPPNowStoryPercentage(2);
          PPMng.Instance.setStoryCSVName("7_1_2");

          // 見たストーリーのリストに追加
          PPMng.Instance.upDateStringPrefs("ViewedStory", 42, 50);

          //スチルGET
          stillGeted(6);

          break;

        case "7_1_2":
          PPMng.Instance.setPPNowStoryPercentage(3);
          switch (PPMng.Instance.iLoveCharaNo)
          {
            case 1:
              PPMng.Instance.setStoryCSVName("7_1_3");
              
              // 見たストーリーのリストに追加
              PPMng.Instance.upDateStringPrefs("ViewedStory", 43, 50);
              
              break;
            case 2:
              PPMng.Instance.setStoryCSVName("7_2_3");
              
              // 見たストーリーのリストに追加
              PPMng.Instance.upDateStringPrefs("ViewedStory", 44, 50);
              
              break;
            case 3:
              PPMng.Instance.setStoryCSVName("7_3_3");
              
              // 見たストーリーのリストに追加
              PPMng.Instance.upDateStringPrefs("ViewedStory", 45, 50);
              
              break;
            case 4:
              PPMng.Instance.setStoryCSVName("7_4_3");
              
              // 見たストーリーのリストに追加
              PPMng.Instance.upDateStringPrefs("ViewedStory", 46, 50);
              
              break;
            default:
              break;
          }
          break;

        case "7_1_3":
          bGotoStory = false;
          bNowEnd = true;
          StartCoroutine("scFadeToED");

          //フットは見せない
          S_Footer.goObj.SetActive(false);

          break;

        case "7_2_3":
          bGotoStory = false;
          bNowEnd = true;
          StartCoroutine("scFadeToED");
          //フットは見せない
          S_Footer.goObj.SetActive(false);

          break;

        case "7_3_3":
          bGotoStory = false;
          bNowEnd = true;
          StartCoroutine("scFadeToED");
          //フットは見せない
          S_Footer.goObj.SetActive(false);

          break;

        case "7_4_3":
          bGotoStory = false;
          bNowEnd = true;
          StartCoroutine("scFadeToED");
          //フットは見せない
          S_Footer.goObj.SetActive(false);

          break;
      }

      for (int i = 0; i < listFoodEat.Count; i++)
      {
        listFoodAppear[MyMethod.getFoodTargetNum(ref listFoodAppear, int.Parse(listFoodEat[i]))].goObj.SendMessage("setTapReset");
      }
      listFoodEat = new List<string>();
      //次に進んだらホワイトフェードを出す
      if (bGotoStory)
      {
        for (int i = 0; i < listFoodEat.Count; i++)
        {
          listFoodAppear[MyMethod.getFoodTargetNum(ref listFoodAppear, int.Parse(listFoodEat[i]))].goObj.SendMessage("setTapReset");
        }
        listFoodEat = new List<string>();

        goWhiteEndFade.SetActive(true);
      }
      else
      {
        PPMng.Instance.getPPEndComp();
        PPMng.Instance.setPPEnd(PPMng.Instance.iEndCompleted + 1);//EDの最後まで出来てないならここに来る
      }
    }

    if(iNeedExpStory80 <= PPMng.Instance.iNowExp&& PPMng.Instance.iEndCompleted >= 1 && bGotoStory)
    {
      switch (strStoryCSVName)
      {
        case "1_1_3":
          if (PPMng.Instance.cViewedStorys[3] == '0' || PPMng.Instance.cViewedStorys[3] == '1')
          {
            PPMng.Instance.setStoryCSVName("1_9_1");

            // 見たストーリーのリストに追加
            PPMng.Instance.upDateStringPrefs("ViewedStory", 3, 50);

            PPMng.Instance.upDateStringPrefs("StillBtnOpened", 4, 15);

            nextStoryScene();
          }
          else
          {
            return;
          }
          break;

        case "2_1_3":
          if (PPMng.Instance.cViewedStorys[7] == '0' || PPMng.Instance.cViewedStorys[7] == '1')
          {
            PPMng.Instance.setStoryCSVName("2_9_1");

            // 見たストーリーのリストに追加
            PPMng.Instance.upDateStringPrefs("ViewedStory", 7, 50);

            nextStoryScene();
          }
          else
          {
            return;
          }
          break;

        case "3_1_3":
          if (PPMng.Instance.cViewedStorys[14] == '0' || PPMng.Instance.cViewedStorys[14] == '1')
          {
            PPMng.Instance.setStoryCSVName("3_9_1");

            // 見たストーリーのリストに追加
            PPMng.Instance.upDateStringPrefs("ViewedStory", 14, 50);

            nextStoryScene();
          }
          else
          {
            return;
          }
          break;

        case "3_2_3":
          if (PPMng.Instance.cViewedStorys[14] == '0' || PPMng.Instance.cViewedStorys[14] == '1')
          {
            PPMng.Instance.setStoryCSVName("3_9_1");

            // 見たストーリーのリストに追加
            PPMng.Instance.upDateStringPrefs("ViewedStory", 14, 50);

            nextStoryScene();
          }
          else
          {
            return;
          }
          break;

        case "4_1_3":

        case "4_2_3":
          if (PPMng.Instance.cViewedStorys[21] == '0' && stillPreAllGeted()/*4章時点でスチルが全部解放されてた場合*/)
          {
            PPMng.Instance.setStoryCSVName("4_9_1");

            // 見たストーリーのリストに追加
            PPMng.Instance.upDateStringPrefs("ViewedStory", 21, 50);

            nextStoryScene();
          }
          else
          {
            return;
          }

          break;
      }
    }
  }

  //すでに章4時点にすでにスチル獲得してるか
  private bool stillPreAllGeted()
  {
    bool bIsSame = true;
    if (PPMng.Instance.cStillBtnOpenAry.Length != aryStillPreAllGeted.Length)
    {
      bIsSame = false;
    }
    else
    {
      for (int i = 0; i < aryStillPreAllGeted.Length; i++)
      {
        if (aryStillPreAllGeted[i].Equals(PPMng.Instance.cStillBtnOpenAry[i]) == false)
        {
          bIsSame = false;
        }
      }
    }

    if (bIsSame)
    {
      return true;
    }
    return false;
  }

  // 次のストーリーシーンへ
  private void nextStoryScene()
  {
    for (int i = 0; i < listFoodEat.Count; i++)
    {
      listFoodAppear[MyMethod.getFoodTargetNum(ref listFoodAppear, int.Parse(listFoodEat[i]))].goObj.SendMessage("setTapReset");
    }
    listFoodEat = new List<string>();

    goWhiteEndFade.SetActive(true);
  }

  // スチルをゲットしたら
  private void stillGeted(int iStillNo)
  {
    PPMng.Instance.getPPCharStillBtns();
    if (PPMng.Instance.cStillBtnOpenAry[iStillNo] == '1')
      PPMng.Instance.setStillBonus(iStillNo);
    else
    {
      // 6は6～9、13は13～14をまとめてあける
      if (iStillNo == 6)
      {
        PPMng.Instance.upDateStringPrefs("StillBtnOpened", 6, 15);
        PPMng.Instance.upDateStringPrefs("StillBtnOpened", 7, 15);
        PPMng.Instance.upDateStringPrefs("StillBtnOpened", 8, 15);
        PPMng.Instance.upDateStringPrefs("StillBtnOpened", 9, 15);
      }
      else if (iStillNo == 13)
      {
        PPMng.Instance.upDateStringPrefs("StillBtnOpened", 13, 15);
        PPMng.Instance.upDateStringPrefs("StillBtnOpened", 14, 15);
      }
      else
      {
        PPMng.Instance.upDateStringPrefs("StillBtnOpened", iStillNo, 15);
      }

      PPMng.Instance.setStillBonus(99);
      PPMng.Instance.setStillGet(iStillNo);

    }
  }

  // 終わった時にフェードインアウトを呼ぶ関数
  private IEnumerator scFadeToED()
  {
    if (!bGotoStory)
    {
      GameObject goFadeTmp = MyMethod.setInstantiate("Game/WhiteEndFade");
      MyMethod.setParrent(ref goFadeTmp, ref goPanel5, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
      yield return new WaitForSeconds(2f);

      // シナリオロードの次の状態を見たいか
      switch (PPMng.Instance.getStoryCSVName())
      {
        case "7_1_3":
        case "7_2_3":
          PPMng.Instance.upDateStringPrefs("ViewedStory", 47, 50);
          endingAct(1);
          break;

        case "7_3_3":
        case "7_4_3":
          PPMng.Instance.upDateStringPrefs("ViewedStory", 48, 50);
          endingAct(2);
          break;
      }
    }
  }

  //エンディング act
  public void endingAct(int iEndType)
  {
    if (bItemUseFlg == true)
    {
      setItemUse1End();
    }
    if (bItemUseFlg2 == true)
    {
      setItemUse2End();
    }

    // ストーリーパネルの履歴フラグを消す
    PPMng.Instance.setPopUpStoryHistryPanelED(false);

    switch (iEndType)
    {
      case 1:
        goEd = MyMethod.setInstantiate("Ending/End1Panel");
        break;
      case 2:
        goEd = MyMethod.setInstantiate("Ending/End2Panel");
        break;
      default:
        break;
    }
    MyMethod.setParrent(ref goEd, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
    S_Footer.goObj.SetActive(false);
    goWhiteEndFade.SetActive(false);
    bNowEnd = true;
    AdsManager.instance.NendAdNative_View(false);


  }

  //エンディング act
  public void endingAct(string[] sArry)
  {
    // ストーリーパネルの履歴フラグを立てる
    PPMng.Instance.setPopUpStoryHistryPanelED(true);

    if (sArry[0] == "2")
    {
      goEd = MyMethod.setInstantiate("Ending/End2Panel");
    }
    else
    {
      goEd = MyMethod.setInstantiate("Ending/End1Panel");
    }
    MyMethod.setParrent(ref goEd, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
    S_Footer.goObj.SetActive(false);
    closePopUp(new string[] { "Story" });
    onOffFoter(new string[] { "2" });
  }

  //============================================================
  //      ポップアップの命令
  //============================================================
  // ポップアップを開く
  public void openPopUp(string[] strArrArg)
  {
    ObjFooterBtn BtnObj;
    switch (strArrArg[0])
    {
      case "Chara":
        BtnObj = S_Footer.S_Chara;
        break;
      case "Story":
        BtnObj = S_Footer.S_Story;
        break;
      case "Item":
        BtnObj = S_Footer.S_Item;
        break;
      case "Setting":
        BtnObj = S_Footer.S_Setting;
        break;
    }
    goAllNoneActive.SetActive(true);
    uisAllNoneActive.depth = 20000;

    AdsManager.instance.NendAdNative_View(false);
    createPopUp(strArrArg);
    goAllNoneActive.SetActive(false);
  }

  //ポップアップを生成する
  public void createPopUp(string[] sArray)
  {
    createPopUp(sArray[0]);
  }

  //ポップアップを生成する
  public void createPopUp(string strPopUp)
  {
    // ポップアップのバックの黒背景を作る
    if (!goPopUpBgBlack)
    {
      goPopUpBgBlack = MyMethod.setInstantiate(strGameResPath + "PopUpBgBlack");
      MyMethod.setParrent(ref goPopUpBgBlack, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
    }

    AdsManager.instance.NendAdNative_View(false);

    // 第一引数に対応了ポップアップを処理する
    switch (strPopUp)
    {
      // キャラ モード
      case "Chara":
        ctrlPopUpChara(true);
        break;

      case "Story":
        ctrlPopUpStoryPanel(true);
        break;

      case "Item":
        ctrlPopUpItem(true);
        break;

      case "Help":
        ctrlPopUpHelp(true);
        break;

      case "Setting":
        ctrlPopUpSetting(true);
        break;

      case "StillBonus":
        ctrlPopUpStillBonus(true);
        break;

      case "StillGet":
        ctrlPopUpStillGet(true);
        break;

      case "Gacha":
        ctrlPopUpGacha(true);
        break;

      case "Special":
        ctrlPopUpSpecial(true);
        break;

      case "Purchase":
        ctrlPopUpPurchase(true);
        break;

      case "PurchaseConfirm":
        ctrlPopUpPurchaseConfirm(true);
        break;
    }

    if (S_Footer.goObj)
    {
      footerBtnOnOff(false);
    }
      
  }

  //PopUp_PurchaseConfirm命令
  private void ctrlPopUpPurchaseConfirm(string[] sArry)
  {
    switch (sArry[0])
    {
      case "1":
        ctrlPopUpPurchaseConfirm(true);
        break;

      case "2":
        ctrlPopUpPurchaseConfirm(false);
        break;
    }
  }

  public void ctrlPopUpPurchaseConfirm(bool bCreate)
  {
    if (bCreate)
    {
      bPopUpFlg = true;
      goPurchaseConfirmPanel = MyMethod.setInstantiate("Game/RestoreConfirm");
      MyMethod.setParrent(ref goPurchaseConfirmPanel, ref goPanel5);

      footerBtnOnOff(false);
    }
    else
    {
      bPopUpFlg = false;

      if (goPurchaseConfirmPanel)
      {
        Destroy(goPurchaseConfirmPanel);
        GachaM = null;
        Resources.UnloadUnusedAssets();
      }
      if (goPopUpBgBlack)
      {
        Destroy(goPopUpBgBlack);
        goPopUpBgBlack = null;
        Resources.UnloadUnusedAssets();
      }

      // SE
      setOneShot("cancel");
    }
  }

  //PopUp_Purchase命令
  private void ctrlPopUpPurchase(string[] sArry)
  {
    switch (sArry[0])
    {
      case "1":
        ctrlPopUpPurchase(true);
        break;

      case "2":
        ctrlPopUpPurchase(false);
        break;
    }
  }

  public void ctrlPopUpPurchase(bool bCreate)
  {
    if (bCreate)
    {
      bNextPopUpPurchase = true;
      closePopUp(new string[] {"Item"});

      bPopUpFlg = true;
      goPurchasePanel = MyMethod.setInstantiate("Game/PurchasePanel");

      uilItemPrice1 = goPurchasePanel.transform.FindChild("Items/1/BuyBtn/PriceLabel").gameObject.GetComponent<UILabel>();
      uilItemPrice2 = goPurchasePanel.transform.FindChild("Items/2/BuyBtn/PriceLabel").gameObject.GetComponent<UILabel>();
      uilItemPrice3 = goPurchasePanel.transform.FindChild("Items/3/BuyBtn/PriceLabel").gameObject.GetComponent<UILabel>();
      uilItemPrice4 = goPurchasePanel.transform.FindChild("Items/4/BuyBtn/PriceLabel").gameObject.GetComponent<UILabel>();
      uilItemPrice5 = goPurchasePanel.transform.FindChild("Items/5/BuyBtn/PriceLabel").gameObject.GetComponent<UILabel>();
      uilItemPrice6 = goPurchasePanel.transform.FindChild("Items/6/BuyBtn/PriceLabel").gameObject.GetComponent<UILabel>();

      if (sItemPrice1 != string.Empty)
      {
        uilItemPrice1.text = sItemPrice1;
        uilItemPrice2.text = sItemPrice2;
        uilItemPrice3.text = sItemPrice3;
        uilItemPrice4.text = sItemPrice4;
        uilItemPrice5.text = sItemPrice5;
        uilItemPrice6.text = sItemPrice6;
      }
      else
      {
        // sItemPrice1が空だったら既定の価格をつかう
        uilItemPrice1.text = "￥120";
        uilItemPrice2.text = "￥240";
        uilItemPrice3.text = "￥360";
        uilItemPrice4.text = "￥480";
        uilItemPrice5.text = "￥600";
        uilItemPrice6.text = "￥720";
      }

      MyMethod.setParrent(ref goPurchasePanel, ref goPanel5);
      uilPurchaseItemHaveNoLabel = goPurchasePanel.transform.FindChild("Index/PurchaseItemHaveNoLabel").gameObject.GetComponent<UILabel>();
      uilPurchaseItemHaveNoLabel.text = PPMng.Instance.getPPHavePurchaseItem().ToString();

      bNextPopUpPurchase = false;
      footerBtnOnOff(false);
    }
    else
    {
      bPopUpFlg = false;

      if (goPurchasePanel)
      {
        Destroy(goPurchasePanel);
        GachaM = null;
        Resources.UnloadUnusedAssets();
      }
      if (goPopUpBgBlack)
      {
        Destroy(goPopUpBgBlack);
        goPopUpBgBlack = null;
        Resources.UnloadUnusedAssets();
      }

      // SE
      setOneShot("cancel");
      openPopUp(new string[] { "Item" });
    }
  }

  //PopUp_Special命令
  private void ctrlPopUpSpecial(string[] sArry)
  {
    switch (sArry[0])
    {
      case "1":
        ctrlPopUpSpecial(true);
        break;

      case "2":
        ctrlPopUpSpecial(false);
        break;
    }
  }

  public void ctrlPopUpSpecial(bool bCreate)
  {
    // スペシャルポップアップ生成flg true/false
    if (bCreate)
    {
      bPopUpFlg = true;
      goSpecialPanel = MyMethod.setInstantiate("Game/SpecialPanel");
      MyMethod.setParrent(ref goSpecialPanel, ref goPanel4);

      footerBtnOnOff(false);
    }
    else
    {
      bPopUpFlg = false;

      if (goSpecialPanel)
      {
        Destroy(goSpecialPanel);
        GachaM = null;
        Resources.UnloadUnusedAssets();
      }
      if (goPopUpBgBlack)
      {
        Destroy(goPopUpBgBlack);
        goPopUpBgBlack = null;
        Resources.UnloadUnusedAssets();
      }

      // SE
      setOneShot("cancel");

      StartCoroutine("scScreenNativeAD");

      footerBtnOnOff(true);
    }
  }

  /*
  ガチャポップアップはポップアップが解除されたらネイティブ広告の表示処理
  */
  //PopUp_Gacha命令
  private void ctrlPopUpGacha(string[] sArry)
  {
    switch (sArry[0])
    {
      case "1":
        ctrlPopUpGacha(true);
        break;

      case "2":
        ctrlPopUpGacha(false);
        AdsManager.instance.NendAdNative_View(true);
        AdsManager.instance.ctrlShowInters(true, 1.4f);
        break;
    }
  }

  public void ctrlPopUpGacha(bool bCreate)
  {
    // ガチャポップアップ生成flg true/false
    if (bCreate)
    {
      bPopUpFlg = true;
      goPopUpHamuPanel = MyMethod.setInstantiate("Game/HamuPanel");
      MyMethod.setParrent(ref goPopUpHamuPanel, ref goPanel4);

      GachaM = goPopUpHamuPanel.GetComponent<GachaMng>();

      footerBtnOnOff(false);
    }
    else
    {
      bPopUpFlg = false;

      if (goPopUpHamuPanel)
      {
        Destroy(goPopUpHamuPanel);
        GachaM = null;
        Resources.UnloadUnusedAssets();
      }
      if (goPopUpBgBlack)
      {
        Destroy(goPopUpBgBlack);
        goPopUpBgBlack = null;
        Resources.UnloadUnusedAssets();
      }

      // SE
      setOneShot("cancel");

      footerBtnOnOff(true);
      StartCoroutine("scScreenNativeAD");

      //アイテム使用中でなければメインBGMに遷移させる
      if (!bItemUseFlg && !bItemUseFlg2) setMainBGM(PPMng.Instance.iClubActType);
    }
  }

  // アプリ起動時にスチルボーナスが合ったらそれをゲットする
  // アプリ起動時に初回スチルゲット処理
  private void stillBonusGet()
  {
    // 通常
    if (PPMng.Instance.getStillBonus() != 99)
    {
      PPMng.Instance.setPPAddMoneyPlus(50);
      updateMoneytext();
      createPopUp("StillBonus");
      PPMng.Instance.setStillBonus(99);
    }
    else if (PPMng.Instance.getStillGet() != 99 && PPMng.Instance.getStillGet() != 13)
    {
      createPopUp("StillGet");
    }
  }

  //PopUp_StillBonus命令
  public void ctrlPopUpStillBonus(string[] sArry)
  {
    if (sArry[0] == "Close")
    {
      ctrlPopUpStillBonus(false);
    }
  }

  //PopUp_StillGet命令
  public void ctrlPopUpStillGet(string[] sArry)
  {
    if (sArry[0] == "Close")
    {
      ctrlPopUpStillGet(false);
    }
  }

  //PopUp_StillBonus命令
  public void ctrlPopUpStillBonus(bool bCreate)
  {
    if (bCreate)
    {
      // SE
      setOneShot("item_get");

      bPopUpFlg = true;
      goStillBonusPanel = MyMethod.setInstantiate("Game/StillBonusPanel");
      goStillBonusPanel.transform.FindChild("StillIcon").gameObject.GetComponent<UISprite>().spriteName = "still" + (PPMng.Instance.getStillBonus() + 1).ToString("00");
      MyMethod.setParrent(ref goStillBonusPanel, ref goPanel4);
    }
    else
    {
      bPopUpFlg = false;

      if (goStillBonusPanel)
      {
        Destroy(goStillBonusPanel);
      }
      if (goPopUpBgBlack)
      {
        Destroy(goPopUpBgBlack);
        goPopUpBgBlack = null;
        Resources.UnloadUnusedAssets();
      }
      footerBtnOnOff(true);
    }
  }

  //PopUp_StillGetFirst命令
  public void ctrlPopUpStillGet(bool bCreate)
  {
    if (bCreate)
    {
      // SE
      setOneShot("item_get");

      bPopUpFlg = true;
      goStillGetPanel = MyMethod.setInstantiate("Game/StillFirstGetPanel");
      goStillGetPanel.transform.FindChild("StillIcon").gameObject.GetComponent<UISprite>().spriteName = "still" + (PPMng.Instance.getStillGet() + 1).ToString("00");
      MyMethod.setParrent(ref goStillGetPanel, ref goPanel4);
      PPMng.Instance.setStillGet(99);
    }
    else
    {
      // SE
      setOneShot("cancel");

      bPopUpFlg = false;

      if (goStillGetPanel)
      {
        Destroy(goStillGetPanel);
      }
      if (goPopUpBgBlack)
      {
        Destroy(goPopUpBgBlack);
        goPopUpBgBlack = null;
        Resources.UnloadUnusedAssets();
      }
      footerBtnOnOff(true);
    }
  }

  // PopUp_AfterMovieCM 命令
  public void ctrlPopUpAfterMovieCM(bool bCreate)
  {
    if (bCreate)
    {
      bPopUpFlg = true;
      goPopUpAfterMovieCMPanel = MyMethod.setInstantiate(strGameResPath + "AfterMovieCM");
      MyMethod.setParrent(ref goPopUpAfterMovieCMPanel, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
      //お金を100円あげる
      PPMng.Instance.setPPAddMoneyPlus(100);
      updateMoneytext();

    }
    else
    {
      bPopUpFlg = false;
      goPopUpAfterMovieCMPanel = GameObject.FindWithTag("AfterCM");
      Destroy(goPopUpAfterMovieCMPanel);
      goPopUpAfterMovieCMPanel = null;

      // SE
      setOneShot("cancel");
      footerBtnOnOff(true);
    }
  }
  public void ctrlPopUpAfterMovieCMBtn(string[] sArry)
  {
    if (sArry[0] == "Close")
    {
      ctrlPopUpAfterMovieCM(false);
    }
    else
    {
      ctrlPopUpAfterMovieCM(true);
    }
  }

  // PopUp_Chara 命令
  public void ctrlPopUpChara(bool bCreate)
  {
    if (bCreate)
    {
      // 現在のゲームの、路キャラのでているパネルを作る
      bPopUpFlg = true;
      goCharaPanel = MyMethod.setInstantiate(strGameResPath + "CharaPanel");
      MyMethod.setParrent(ref goCharaPanel, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
    }
    else
    {
      bPopUpFlg = false;
      if (goCharaPanel)
      {
        Destroy(goCharaPanel);
      }

      // SE
      setOneShot("cancel");
      footerBtnOnOff(true);

      StartCoroutine("scScreenNativeAD");
    }
  }

  // PopUp_StoryPanel 命令
  public void ctrlPopUpStoryPanel(bool bCreate)
  {
    if (bCreate)
    {
      PPMng.Instance.getPPOpeningState();

      // ストーリーパネルの履歴フラグを立てる
      PPMng.Instance.setPopUpStoryHistryPanel(true);

      // 現在のゲームの、屋キャラのでているパネルを作る
      bPopUpFlg = true;
      goStoryHistryPanel = MyMethod.setInstantiate(strGameResPath + "SroryHistryPanel");
      MyMethod.setParrent(ref goStoryHistryPanel, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
    }
    else
    {
      // ストーリーパネルの履歴フラグを消す
      PPMng.Instance.setPopUpStoryHistryPanel(false);

      bPopUpFlg = false;
      if (goStoryHistryPanel)
      {
        Destroy(goStoryHistryPanel);
      }

      // SE
      setOneShot("cancel");

      footerBtnOnOff(true);

      StartCoroutine("scScreenNativeAD");
    }
  }

  // PopUp_Item 命令
  public void ctrlPopUpItem(bool bCreate)
  {
    if (bCreate)
    {
      // 現在のゲームの、要キャラのでているパネルを作る
      bPopUpFlg = true;
      goItemPanel = MyMethod.setInstantiate(strGameResPath + "ItemPanel");
      MyMethod.setParrent(ref goItemPanel, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
    }
    else
    {
      bPopUpFlg = false;
      if (goItemPanel)
      {
        Destroy(goItemPanel);
        goItemPanel = null;
      }

      // SE
      footerBtnOnOff(true);
      setOneShot("cancel");
      if (!bNextPopUpPurchase)
      {
        StartCoroutine("scScreenNativeAD");
      }
    }
  }

  // PopUp_Help 命令
  public void ctrlPopUpHelp(string[] strArry)
  {
    switch (strArry[0])
    {
      case "1":
        ctrlPopUpHelp(true);
        break;

      case "2":
        ctrlPopUpHelp(false);
        break;
    }
  }
  public void ctrlPopUpHelp(bool bCreate)
  {
    if (bCreate)
    {
      bPopUpFlg = true;
      S_Help.goObj = MyMethod.setInstantiate(strGameResPath + "Help");
      MyMethod.setParrent(ref S_Help.goObj, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
      S_Help.goContents = S_Help.goObj.transform.FindChild("Contents").gameObject;
      S_Help.uisContents = S_Help.goContents.GetComponent<UISprite>();
      S_Help.goNext = S_Help.goObj.transform.FindChild("Next").gameObject;
      S_Help.bmNext = S_Help.goNext.GetComponent<BtnMng>();
      S_Help.goClose = S_Help.goObj.transform.FindChild("Close").gameObject;
      S_Help.goClose.SetActive(false);

      goPanel4.AddComponent(typeof(Help));
      gcHelp = goPanel4.GetComponent<Help>();

      footerBtnOnOff(false);
    }
    else
    {
      if (gcHelp)
      {
        bPopUpFlg = false;

        gcHelp.releaseMemory();
        Destroy(gcHelp);
        gcHelp = null;
        Destroy(S_Help.goObj);
        S_Help = new ObjPopUpHelp();

        // SE
        setOneShot("cancel");

        if (!S_Setting.goObj)
        {
          footerBtnOnOff(true);
        }
        else
        {
          // ポップアップ表示フラグがFalseの際は当たり判定を消し、True時に当たり判定を復活させる
          goAllNoneActive.SetActive(false);
          uisAllNoneActive.depth = 20000;

          // ポップアップのバックの黒背景を作る
          if(!goPopUpBgBlack)
          {
            goPopUpBgBlack = MyMethod.setInstantiate(strGameResPath + "PopUpBgBlack");
            MyMethod.setParrent(ref goPopUpBgBlack, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
          }
        }

        StartCoroutine("scScreenNativeAD");
      }
    }
  }

  // PopUp_Setting 命令
  public void ctrlPopUpSetting(bool bCreate)
  {
    if (bCreate)
    {
      bPopUpFlg = true;
      S_Setting.goObj = MyMethod.setInstantiate(strGameResPath + "Setting");
      MyMethod.setParrent(ref S_Setting.goObj, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
      S_Setting.goObjSetting = S_Setting.goObj.transform.FindChild("SettingContents").gameObject;
      S_Setting.goObjSettingStaff = S_Setting.goObjSetting.transform.FindChild("StafBtn").gameObject;
      S_Setting.goObjSettingSound = S_Setting.goObjSetting.transform.FindChild("SoundOnOff").gameObject;
      S_Setting.goObjStaff = S_Setting.goObj.transform.FindChild("StaffContents").gameObject;
      S_Setting.goObjStaffBack = S_Setting.goObjStaff.transform.FindChild("BackBtn").gameObject;
      S_Setting.goObjConfirmReview = S_Setting.goObj.transform.FindChild("ConfirmReview").gameObject;
      S_Setting.goObjReviewBtn = S_Setting.goObjSetting.transform.FindChild("ReviewBtn").gameObject;
      S_Setting.goObjConfirmReset = S_Setting.goObj.transform.FindChild("ConfirmReset").gameObject;
      
      if (PPMng.Instance.iAudioSetting == 1) 
      {
        S_Setting.goObjSettingSound.GetComponent<UISprite>().spriteName = "sound_on";
      }
      else 
      {
        S_Setting.goObjSettingSound.GetComponent<UISprite>().spriteName = "sound_off";
      }
      
      // 初回のレビューを送ったりしたら、レビューボタンを押せないように
      if( PPMng.Instance.iReview == 1 ||
      PPMng.Instance.iReview == 2 ) 
      {
        S_Setting.goObjReviewBtn.GetComponent<BoxCollider>().enabled = false;
        S_Setting.goObjReviewBtn.GetComponent<UISprite>().color = new Color32(100, 100, 100, 255);
      }
      else 
      {
        S_Setting.goObjReviewBtn.GetComponent<BoxCollider>().enabled = true;
        S_Setting.goObjReviewBtn.GetComponent<UISprite>().spriteName = "button_review_1";
      }
    }
    else
    {
      if (S_Setting.goObj)
      {
        // SE
        setOneShot("cancel");

        bPopUpFlg = false;
        Destroy(S_Setting.goObj);
        S_Setting = new ObjPopUpSetting();

        if (!goThankYouReviewPopUp)
        {
          footerBtnOnOff(true);
        }

        StartCoroutine("scScreenNativeAD");
      }
    }
  }

  // 音のオンオフ処理
  public void setAudio()
  {
    if (PPMng.Instance.iAudioSetting == 1)
    {
      PPMng.Instance.setPPAudioSetting(2);
      AudioListener.volume = 0;
      S_Setting.goObjSettingSound.GetComponent<UISprite>().spriteName = "sound_off";
    }
    else
    {
      PPMng.Instance.setPPAudioSetting(1);
      AudioListener.volume = 1;
      S_Setting.goObjSettingSound.GetComponent<UISprite>().spriteName = "sound_on";
    }
  }

  // スタッフクレジットページを開く
  public void openGameStaff()
  {
    S_Setting.goObjSetting.SetActive(false);
    S_Setting.goObjStaff.SetActive(true);
    S_Setting.goObjConfirmReview.SetActive(false);
    S_Setting.goObjConfirmReset.SetActive(false);
  }

  // コンファームレビューページを開く
  public void openConfirmReview()
  {
    S_Setting.goObjSetting.SetActive(false);
    S_Setting.goObjStaff.SetActive(false);
    S_Setting.goObjConfirmReview.SetActive(true);
    S_Setting.goObjConfirmReset.SetActive(false);
  }

  // コンファームリセットページを開く
  public void openConfirmReset()
  {
    S_Setting.goObjSetting.SetActive(false);
    S_Setting.goObjStaff.SetActive(false);
    S_Setting.goObjConfirmReview.SetActive(false);
    S_Setting.goObjConfirmReset.SetActive(true);
  }

  // セッティング画面に戻る
  public void returnDefoSetting()
  {
    S_Setting.goObjStaff.SetActive(false);
    S_Setting.goObjSetting.SetActive(true);
    S_Setting.goObjConfirmReview.SetActive(false);
    S_Setting.goObjConfirmReset.SetActive(false);
  }

  //サンキューレビューポップアップを出す処理
  private void thankYouReviewPopUp()
  {
    if (S_Setting.goObj&&PPMng.Instance.iReview == 1)
    {
      PPMng.Instance.setPPReview(2);
      ctrlPopUpSetting(false);
      goThankYouReviewPopUp = MyMethod.setInstantiate(strGameResPath + "ThankYouReviewPopUp");
      MyMethod.setParrent(ref goThankYouReviewPopUp, ref goPanel4, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));

      footerBtnOnOff(false);
    }
    else
    {
      return;
    }
  }


  //サンキューレビューポップアップを消す処理
  private void closeThankYouReviewPopUp()
  {
    if (goThankYouReviewPopUp)
    {
      // SE
      setOneShot("cancel");
      Destroy(goThankYouReviewPopUp);
      Resources.UnloadUnusedAssets();
      goThankYouReviewPopUp = null;
      Destroy(goPopUpBgBlack);
      goPopUpBgBlack = null;
      Resources.UnloadUnusedAssets();
      footerBtnOnOff(true);
    }
  }

  // ポップアップを閉じる
  public void closePopUp(string[] strArrArg)
  {
    switch (strArrArg[0])
    {
      case "Chara":
        // インタースティシャル（全幅）広告の処理を呼ぶ
        AdsManager.instance.ctrlShowInters(true, 1.4f);
        ctrlPopUpChara(false);
        break;

      case "Story":
        // インタースティシャル（全幅）広告の処理を呼ぶ
        AdsManager.instance.ctrlShowInters(true, 1.4f);
        ctrlPopUpStoryPanel(false);
        break;

      case "Item":
        // インタースティシャル（全幅）広告の処理を呼ぶ
        AdsManager.instance.ctrlShowInters(true, 1.4f);
        ctrlPopUpItem(false);
        break;

      case "Gallery":
        break;

      case "Help":
        ctrlPopUpHelp(false);
        break;

      case "Setting":
        // インタースティシャル（全幅）広告の処理を呼ぶ
        AdsManager.instance.ctrlShowInters(true, 1.4f);
        ctrlPopUpSetting(false);
        break;
    }

    if (!S_Setting.goObj)
    {
      Destroy(goPopUpBgBlack);
      goPopUpBgBlack = null;
      Resources.UnloadUnusedAssets();
      if (S_Footer.S_ChangeBtn.bmObj.strArrArg[0] == "2")
      {
        goAllNoneActive.SetActive(true);
        uisAllNoneActive.depth = 5;
      }
    }

    // ネイティブ広告　表示フラグを確認して表示する
    if (!bNowEnd)
    {
      AdsManager.instance.NendAdNative_View(true);
    }
  }

  // アイテム使用命令 アイテム１
  public void setItemUse1(string[] strArrArg)
  {
    // 持っていないアイテムは使えない
    if (strArrArg[0] != "0" && PPMng.Instance.iHaveItem1 <= 0) return;

    bItemUseFlg = true;
    S_Footer.S_Item.goObj.GetComponent<BoxCollider>().enabled = false;
    S_Footer.S_Item.goObj.GetComponent<UISprite>().color = new Color32(100, 100, 150, 255);

    setOneShot("item_use");
    setBgm("play5");

    goItemUseBg = MyMethod.setInstantiate(strGameResPath + "ItemUseBg");
    MyMethod.setParrent(ref goItemUseBg, ref goPanel1, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
    if (strArrArg[0] != "0")
    {
      PPMng.Instance.setPPHaveItem1(PPMng.Instance.iHaveItem1 - 1);
      closePopUp(new string[] { "Item" });
    }

    onOffFoter(new string[] { "2" });
  }

  // アイテム解除命令 アイテム１
  public void setItemUse1End()
  {
    bItemUseFlg = false;

    //時間経過済みの時間を０にしとく
    PPMng.Instance.setPPItemRestTime(0);

    // メインBGM処理
    setMainBGM(PPMng.Instance.iClubActType);

    fItemUseTimer = 0;
    fFoodInterval = fFoodAppearTime;

    Destroy(goItemUseBg);
    goItemUseBg = null;
    Resources.UnloadUnusedAssets();

    S_Footer.S_Item.goObj.GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
    S_Footer.S_Item.goObj.GetComponent<BoxCollider>().enabled = true;
  }

  // アイテム使用命令 アイテム２
  public void setItemUse2()
  {
    // 持っていないアイテムは使えない
    if (PPMng.Instance.iHaveItem2 <= 0) return;

    // SE
    setOneShot("item_use");

    setBgm("play6");

    bItemUseFlg2 = true;
    S_Footer.S_Item.goObj.GetComponent<BoxCollider>().enabled = false;
    S_Footer.S_Item.goObj.GetComponent<UISprite>().color = new Color32(100, 100, 150, 255);
    goItemUseBg = MyMethod.setInstantiate(strGameResPath + "ItemUseBg");
    MyMethod.setParrent(ref goItemUseBg, ref goPanel1, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));
    Invoke("setItemUse2End", fItemUseTime2);
    PPMng.Instance.setPPHaveItem2(PPMng.Instance.iHaveItem2 - 1);
    closePopUp(new string[] { "Item" });

    onOffFoter(new string[] { "2" });
  }

  // アイテム解除命令 アイテム２
  public void setItemUse2End()
  {
    // メインBGM処理
    setMainBGM(PPMng.Instance.iClubActType);

    bItemUseFlg2 = false;
    Destroy(goItemUseBg);

    goItemUseBg = null;
    Resources.UnloadUnusedAssets();

    S_Footer.S_Item.goObj.GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
    S_Footer.S_Item.goObj.GetComponent<BoxCollider>().enabled = true;
  }

  // IAP　同時に出現する数を増やす命令
  public void addScreenMob()
  {
    // 画面モブアイテムを持っていたら、スペックを変更させる
    if (PPMng.Instance.cPurchasedItems[1] == '1')
    {
      iFoodMaxNum = 14;
    }
  }


  // IAP　出現率を変更させる命令
  public void changeAppearProbabilityMob()
  {
    // 出現率アイテムを持っていたら、スペックを変更させる
    if (PPMng.Instance.cPurchasedItems[2] == '1')
    {
      iFoodNRate = 75;
      iFoodRRate = 20;
      iFoodSRRate = 5;
    }
  }
  
  // IAP　出現間隔を変更させる命令
  public void changeAppearTimeSpan()
  {
    // 出現時間変更アイテムを持っていたをれば、効果を与える
    if (PPMng.Instance.cPurchasedItems[3] == '1')
    {
      fFoodAppearTime = 3.5f;
    }
  }

  // IAP　広告を消去させる命令
  public void removeAD()
  {
    // 広告除去アイテムを持っていたら、広告を消去する
    if (PPMng.Instance.cPurchasedItems[4] == '1')
    {
      AdsManager.instance.AdsViewFlg = 0;
      AdsManager.instance.ctrlShowBanner(1, false);
      AdsManager.instance.NendAdNative_View(false);
    }
  }


  // ゲームデータのリセットボタン
  public void execResetGameData()
  {
    goAllNoneActive.SetActive(true);
    uisAllNoneActive.depth = 20000;
    StartCoroutine("scExecResetGameData");
  }

  IEnumerator scExecResetGameData()
  {
    // 終わるのを待つ
    yield return new WaitForSeconds(.5f);
    startFadeInOut();
    // フェードアウト終了まで待つ(1.1s)
    yield return new WaitForSeconds(1.1f);
    goAllNoneActive.SetActive(false);
    //PP初期化
    PPMng.Instance.setPPResetGameData();

    bEnding = false;
    bEndingEnd = false;

    //背景Destroy
    if (goBg)
    {
      Destroy(goBg);
      goBg = null;
    }

    //ヘッダ Destroy
    if (S_Header.goObj)
    {
      Destroy(S_Header.goObj);
      S_Header = new ObjHeaderType();
    }

    //チャラDestroy
    if (S_ObjChara.goObj)
    {
      Destroy(S_ObjChara.goObj);
      S_ObjChara = new ObjCharaType();
    }

    //フード Destroy
    if (GameObject.FindGameObjectsWithTag("Food") != null)
    {
      var goArr = GameObject.FindGameObjectsWithTag("Food");
      foreach (GameObject goFoodTmp in goArr)
        Destroy(goFoodTmp);
      goArr = null;
    }
    //フードのリストをクリア
    listFoodAppear = new List<ObjFoodType>();
    //フードの出現番号をクリア
    PPMng.Instance.setPPInitFoodAppearNum(1);
    PPMng.Instance.setPPInitFoodAppearNum(2);
    PPMng.Instance.setPPInitFoodAppearNum(3);


    Resources.UnloadUnusedAssets();

    bEnding = false;
    bLvUp = false;

    SceneManager.LoadScene("LoadStoryToGameScene");

  }

  // フェードイン　アウトを出す処理
  public void startFadeInOut()
  {
    goFadeInOut = MyMethod.setInstantiate(strCommonResPath + "FadeInOut");
    MyMethod.setParrent(ref goFadeInOut, ref goPanel5, new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0));

    twaFadeInOut = goFadeInOut.GetComponent<TweenAlpha>();
    EventDelegate.Set(twaFadeInOut.onFinished, endFadeInOut);
  }

  // フェードイン　アウト　バグ防止の消す処理
  public void endFadeInOut()
  {
    Destroy(goFadeInOut);
    goFadeInOut = null;
    twaFadeInOut = null;
    Resources.UnloadUnusedAssets();
  }

  //アプリ終了時のメモリ開放処理
  public void releaseMemory()
  {
    Destroy(goBg); goBg = null;
    Destroy(goPanel1);
    Destroy(goPanel2);
    Destroy(goPanel3);
    Destroy(goPanel4);
    Destroy(goPanel5);
    goPanel1 = null; goPanel2 = null; goPanel3 = null; goPanel4 = null; goPanel5 = null;
    Resources.UnloadUnusedAssets();
  }

  // 指定したゲームオブジェクトのパーティクルを生成
  private void generateParticle(GameObject obj)
  {
    // パーティクル（たけのこパーティクル用）
    GameObject go = Instantiate(goTapParticle) as GameObject;
    MyMethod.setParrent(ref go, ref goPanel2, new Vector3(1f, 1f, 1f), obj.transform.localPosition);//親子を繋げてる
    go.SetActive(true);

    // アタッチされているParticleSystemコンポーネント。
    ParticleSystem ps = go.GetComponent<ParticleSystem>();

    // ループ再生だったら終了監視コンポーネントを付与
    if (ps != null && ps.loop)
    {
      ps.gameObject.AddComponent<CFX_AutoStopLoopedEffect>();
      ps.gameObject.AddComponent<CFX_AutoDestructShuriken>();
    }
  }

  //権利関係ページを開く処理
  public void goToURL(string[] sArry)
  {
    switch (sArry[0])
    {
      case "1":
        Application.OpenURL("https://app-provider.example/smartphone_app/RulesOnUse.html");
        break;
      case "2":
        Application.OpenURL("https://app-provider.example/smartphone_app/DispBaseOnSpeTrade.html");
        break;
    }
  }

  // テスト処理を飛ばして欲しい場所に利用する
  private void lastSceneSet()
  {
    // スチルボタンを全開放
    for (int x = 0; x <= 14; x++)
      PPMng.Instance.upDateStringPrefs("StillBtnOpened", x, 15);

    // 最後の３つだけロック
    for (int x = 12; x <= 14; x++)
      PPMng.Instance.upDateStringPrefsChar("StillBtnOpened", x, 15, '0');

    // ビューステータスリストを全開放
    for (int x = 0; x <= 49; x++)
      PPMng.Instance.upDateStringPrefs("ViewedStory", x, 50);

    // S21だけロック
    PPMng.Instance.upDateStringPrefsChar("ViewedStory", 21, 50, '0');

    // ゲーム的なやつ
    PlayerPrefs.SetInt("NowLv", 4);
    PPMng.Instance.setPPExp(325);
    PPMng.Instance.iNowExp = 325;
    PlayerPrefs.SetInt("EndComp", 1);
    PPMng.Instance.iEndCompleted = 1;
    PPMng.Instance.setPPNowStoryPercentage(3);
    bGotoStory = true;

    // CSVファイル情報
    PPMng.Instance.setStoryCSVName("4_2_3");
    PlayerPrefs.SetInt("ED3", 0);

    SceneManager.LoadScene("LoadStoryToGameScene");
  }

  // ゲーム内通貨
  private void addTestMoneyAdd()
  {
    // set
    PPMng.Instance.setPPAddMoneyPlus(200);
    SceneManager.LoadScene("LoadStoryToGameScene");
  }

  // レビューページを開く
  public void callReview()
  {
    if (PPMng.Instance.iReview == 0)
    {
      PPMng.Instance.setPPReview(1);
#if UNITY_IOS
      Application.OpenURL(gcApp.AppStoreUrl);
#elif UNITY_ANDROID
			Application.OpenURL(gcApp.AndroidReviewUrl);
#endif
    }
  }

}
