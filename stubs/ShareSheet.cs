// スタンドイン（stand-in）: スマホの共有シート（SNS シェア）の代用品。共有されたものを持ち、出す。
using System.Collections.Generic;
using UnityEngine;

public static class ShareSheet
{
  public static List<string> listShared = new List<string>();

  public static void Share(string text)
  {
    listShared.Add(text);
    Engine.Log("share " + text);
  }
}
