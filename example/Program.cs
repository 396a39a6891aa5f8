// ゲームのホスト: Unity がこのスクリプトにすることだけをする。
// シーンを作り、GameMng を足し、フレームを回し、クリックとアプリの一時停止・再開・終了を届け、
// プレイヤーに見えるものを出す。コマンドは標準入力から1行に1つ。
using System;
using System.Linq;
using UnityEngine;

public static class GameHost
{
  public static GameObject goUIRoot;
  public static GameObject goGameMng;
  // 移ったほかのシーン（ストーリーシーンはこのプロジェクトにない）
  public static string strOtherScene;

  // GameMng が名前で探すもの、インスペクターで持つものを作り、最初のフレームを回す
  // （Unity はプレーヤーが触れる前にシーンを始める）
  public static GameMng Build()
  {
    Engine.Reset();
    Engine.onSceneLoaded = sceneLoaded;
    strOtherScene = null;
    AdsManager.instance = new AdsManager();
    goUIRoot = new GameObject("UI Root");
    goUIRoot.AddComponent<AudioSource>();
    GameObject[] goPanels = Enumerable.Range(1, 5).Select(i => child("Panel" + i)).ToArray();
    GameObject goAllNoneActive = child("AllNoneActive");
    goAllNoneActive.SetActive(false);
    GameObject goWhiteEndFade = child("WhiteEndFade");
    TweenAlpha twaWhite = goWhiteEndFade.AddComponent<TweenAlpha>();
    GameObject goTapParticle = child("TapParticle");
    goTapParticle.AddComponent<ParticleSystem>().loop = true;
    goTapParticle.SetActive(false);
    new GameObject("WallTop").transform.localPosition = new Vector3(0, 250, 0);
    new GameObject("WallDown").transform.localPosition = new Vector3(0, -250, 0);
    new GameObject("WallRight").transform.localPosition = new Vector3(270, 0, 0);
    new GameObject("WallLeft").transform.localPosition = new Vector3(-270, 0, 0);
    new GameObject("BGM");
    new GameObject("Sound");
    new GameObject("Fello") { tag = "Fello" }.AddComponent<FelloPush>();

    goGameMng = new GameObject("GameMng");
    goGameMng.AddComponent<AppMng>();
    GameMng gm = goGameMng.AddComponent<GameMng>();
    gm.goPanel1 = goPanels[0];
    gm.goPanel2 = goPanels[1];
    gm.goPanel3 = goPanels[2];
    gm.goPanel4 = goPanels[3];
    gm.goPanel5 = goPanels[4];
    gm.goAllNoneActive = goAllNoneActive;
    gm.uisAllNoneActive = goAllNoneActive.AddComponent<UISprite>();
    gm.goWhiteEndFade = goWhiteEndFade;
    EventDelegate.Set(twaWhite.onFinished, gm.goToStoryScene);
    gm.goTapParticle = goTapParticle;
    Engine.Step();
    return gm;
  }

  // ゲームシーンの読み直し（リセットのあと）はセーブからシーンを作り直す
  private static void sceneLoaded(string strScene)
  {
    if (strScene != "LoadStoryToGameScene") strOtherScene = strScene;
    else Build();
  }

  private static GameObject child(string strName)
  {
    GameObject go = new GameObject(strName);
    go.transform.parent = goUIRoot.transform;
    return go;
  }

  // NGUI と同じく、当たり判定が有効なものだけに OnClick を送る
  public static bool Click(string path)
  {
    Transform t = goUIRoot.transform.FindChild(path);
    return t != null && Click(t.gameObject);
  }

  public static bool Click(GameObject go)
  {
    BoxCollider bc = go.GetComponent<BoxCollider>();
    if (!go.activeInHierarchy || !bc || !bc.enabled) return false;
    go.SendMessage("OnClick");
    return true;
  }

  public static void Send(string methodName, string[] args)
  {
    goGameMng.SendMessage(methodName, args);
  }

  // UI Root の下のアクティブなオブジェクトを木で出す（ラベルの文字、スプライトの名前、トゥイーンで動くものの位置つき）
  public static string Show(Transform t = null, string indent = "")
  {
    t = t ?? goUIRoot.transform;
    UILabel uil = t.GetComponent<UILabel>();
    UISprite uis = t.GetComponent<UISprite>();
    string str = indent + t.gameObject.name + (uil ? " \"" + uil.text + "\"" : "") + (uis && uis.spriteName != "" ? " [" + uis.spriteName + "]" : "")
      + (t.GetComponent<TweenPosition>() ? " " + t.localPosition : "") + "\n";
    for (int i = 0; i < t.childCount; i++)
      if (t.GetChild(i).gameObject.activeSelf) str += Show(t.GetChild(i), indent + "  ");
    return str;
  }

  public static void Main()
  {
    Build();
    string line;
    while (strOtherScene == null && (line = Console.ReadLine()) != null)
    {
      string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
      if (words.Length == 0) continue;
      try
      {
        switch (words[0])
        {
          case "wait": Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)); break;
          case "click": if (!Click(words[1])) Console.WriteLine("not clickable: " + words[1]); break;
          case "send": Send(words[1], words.Skip(2).ToArray()); break;
          case "pause": Engine.Pause(true); break;
          case "resume": Engine.Pause(false); break;
          case "quit": Engine.Quit(); return;
          case "show": Console.Write(Show()); break;
          default: Console.WriteLine("commands: wait SECONDS, click PATH, send METHOD [ARG ...], pause, resume, quit, show"); break;
        }
      }
      catch (Exception e)
      {
        Console.WriteLine("error: " + e.Message);
      }
    }
    if (strOtherScene == null) Engine.Quit();
    else
    {
      Console.WriteLine(strOtherScene + " is not part of this project: the run ends here");
      PlayerPrefs.Save();
    }
  }
}
