// スタンドイン（stand-in）: 広告サービス（バナー、ネイティブ広告、インタースティシャル）の代用品。
// 表示中のものを持ち、変わったときに出す。AdsViewFlg が 1 でなければ何も出さない。
using UnityEngine;

public class AdsManager
{
  public static AdsManager instance = new AdsManager();
  public int AdsViewFlg = 1;
  public bool bBannerView;
  public bool bNativeView;

  public void ctrlShowBanner(int iType, bool bShow)
  {
    bShow &= AdsViewFlg == 1;
    if (bBannerView != bShow) Engine.Log("ad banner " + (bShow ? "on" : "off"));
    bBannerView = bShow;
  }

  public void NendAdNative_View(bool bShow)
  {
    bShow &= AdsViewFlg == 1;
    if (bNativeView != bShow) Engine.Log("ad native " + (bShow ? "on" : "off"));
    bNativeView = bShow;
  }

  public void ctrlShowInters(bool bShow, float fDelay)
  {
    if (bShow && AdsViewFlg == 1) Engine.Log("ad interstitial");
  }
}
