// スタンドイン（stand-in）: FelloPush（ローカル通知プラグイン）の代用品。予約された通知を持ち、出す。
using System;
using System.Collections.Generic;
using UnityEngine;

public class FelloPush : MonoBehaviour
{
  public Dictionary<string, DateTime> dicNotification = new Dictionary<string, DateTime>();

  public void ScheduleLocalNotification(string message, DateTime time, string id)
  {
    dicNotification[id] = time;
    Engine.Log("push " + id + " at " + time.ToString("HH:mm:ss") + " " + message);
  }

  public void CancelLocalNotification(string id)
  {
    dicNotification.Remove(id);
    Engine.Log("push " + id + " cancelled");
  }
}
