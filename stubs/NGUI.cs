// スタンドイン（stand-in）: NGUI の代用品。ゲームのコードが呼ぶメンバーだけ。
// トゥイーンは有効な間進み、duration で終わりに着くと onFinished を呼ぶ。
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
  public Color32 color = new Color32(255, 255, 255, 255);
  public int depth;
}

public class UISprite : UIWidget
{
  public string spriteName;
  public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
  public string text;
}

public class UISpriteAnimation : MonoBehaviour
{
}

public class EventDelegate
{
  public delegate void Callback();
  private Callback callback;

  public static void Set(List<EventDelegate> list, Callback call)
  {
    list.Clear();
    list.Add(new EventDelegate { callback = call });
  }

  public static void Execute(List<EventDelegate> list)
  {
    foreach (EventDelegate ed in list.ToArray()) ed.callback();
  }
}

public class UITweener : MonoBehaviour
{
  public float duration = 1f;
  public List<EventDelegate> onFinished = new List<EventDelegate>();
  private float fFactor;
  private int iDirection = 1;

  public void PlayForward() { iDirection = 1; enabled = true; }
  public void PlayReverse() { iDirection = -1; enabled = true; }

  void Update()
  {
    fFactor = Math.Clamp(fFactor + iDirection * Time.deltaTime / duration, 0f, 1f);
    sample(fFactor);
    if (fFactor == (0 < iDirection ? 1f : 0f))
    {
      enabled = false;
      EventDelegate.Execute(onFinished);
    }
  }

  protected virtual void sample(float factor) { }
}

public class TweenPosition : UITweener
{
  public Vector3 from;
  public Vector3 to;

  protected override void sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenAlpha : UITweener
{
  public float from = 1f;
  public float to = 1f;
  public float value = 1f;

  protected override void sample(float factor) { value = from + (to - from) * factor; }
}
