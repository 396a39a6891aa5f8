using UnityEngine;

namespace MyLibrary.MyDataType
{
  // ヘッダー
  public struct ObjHeaderType
  {
    public GameObject goObj;
    public ObjHeaderStatus S_Status;
  }

  // ヘッダーのステータス
  public struct ObjHeaderStatus
  {
    public GameObject goObj;
    public GameObject goExp;
    public GameObject goExpText;
    public GameObject goLv;
    public GameObject[] goLvs;
    public GameObject goMoneyText;
    public GameObject goStage;
    public GameObject goStatusGaugePoint;
    public UISprite uisExp;
    public UISprite[] uisLvs;
    public UISprite uisStage;
    public UISprite uisStatusGaugePoint;
    public UILabel uilExpText;
    public UILabel uilMoneyText;
  }

  // ヘッダーのボタン
  public struct ObjHeaderBtn
  {
    public GameObject goObj;
    public BtnMng bmObj;
  }

  // フッター
  public struct ObjFooterType
  {
    public GameObject goObj;
    public ObjFooterBtn S_Item;
    public ObjFooterBtn S_Chara;
    public ObjFooterBtn S_Story;
    public ObjFooterBtn S_Setting;
    public ObjFooterBtn S_ChangeBtn;
  }

  // フッターのボタン
  public struct ObjFooterBtn
  {
    public GameObject goObj;
    public BtnMng bmObj;
    public TweenPosition twpObj;
    public UISprite uisObj;
    public BoxCollider bcObj;
  }

  // キャラ
  public struct ObjCharaType
  {
    public GameObject goObj;
    public CharaCtrl CharaScript;
    public TweenPosition twpObj;
    public GameObject goObjImgChara;
    public TweenPosition twpObjImgChara;
    public UISprite uisObjImgChara;
    public UISpriteAnimation uisaObjImgChara;
    public GameObject goObjImgSerif;
    public UISprite uisObjImgSerif;
  }

  // 出ているフード（番号と種類）
  public struct ObjFoodType
  {
    public GameObject goObj;
    public int iFoodNum;
    public int iFoodType;
  }

  // ヘルプのポップアップ
  public struct ObjPopUpHelp
  {
    public GameObject goObj;
    public GameObject goContents;
    public UISprite uisContents;
    public GameObject goNext;
    public BtnMng bmNext;
    public GameObject goClose;
  }

  // 設定のポップアップ
  public struct ObjPopUpSetting
  {
    public GameObject goObj;
    public GameObject goObjSetting;
    public GameObject goObjSettingStaff;
    public GameObject goObjSettingSound;
    public GameObject goObjStaff;
    public GameObject goObjStaffBack;
    public GameObject goObjConfirmReview;
    public GameObject goObjReviewBtn;
    public GameObject goObjConfirmReset;
  }
}
