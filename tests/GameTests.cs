/*
 * Runs the game's jobs end to end against a rebuilt UI tree and checks the resulting objects,
 * labels, sprites, sounds, saved PlayerPrefs and the engine's text log. Each test seeds
 * PlayerPrefs first, then calls start() or restart() to build a GameMng from those prefs, then
 * drives it with clicks and Engine.Run time steps. The find, label, sprite, bgm and logged helpers
 * read the result, and eat() taps a food and waits for it to be eaten. Because PlayerPrefs and
 * Engine.listLog are global, tests run one at a time and the constructor wipes both before each
 * one.
 */
using System;
using System.Linq;
using MyLibrary.MyDataType;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// ゲームの仕事ごとのテスト: example と同じシーン、同じクリック、スタンドインのフレームで動かす
public class GameTests
{
  public GameTests()
  {
    // xUnit builds a new instance per test, so this wipe gives every test empty prefs; a test's
    // own setup must come after it.
    PlayerPrefs.DeleteAll();
    // logged() searches this shared list, so leftover entries from an earlier test would make its
    // assertions pass falsely.
    Engine.listLog.Clear();
  }

  // 戻ってきたプレーヤー（1時間離れていた）で始める
  static GameMng start()
  {
    // OpeningState 1 skips the opening; NewPlayerGetsOpening shows that without this key the
    // opening panel and "op" music appear instead.
    PlayerPrefs.SetInt("OpeningState", 1);
    // Only defaulted when absent, so Exp written by save() before start() is kept; Exp 1 is why
    // fresh headers read "0/100" after eating nothing and "(1+spec)/100" after one food.
    if (!PlayerPrefs.HasKey("Exp")) PlayerPrefs.SetInt("Exp", 1);
    // An hour away fills the field to iFoodMaxNum at launch; tests that need an empty field set
    // this key to now before calling start().
    if (!PlayerPrefs.HasKey("LastFoodAppearTime")) PlayerPrefs.SetString("LastFoodAppearTime", DateTime.Now.AddHours(-1).Ticks.ToString());
    return restart();
  }

  // セーブはそのままでアプリをもう一度起動する
  static GameMng restart()
  {
    // Builds a fresh game from whatever PlayerPrefs now hold, which is how tests check that money,
    // items and story progress persist across launches.
    return GameHost.Build();
  }

  /// <summary>
  /// Seeds level, story file name, story percentage and experience together, so a single eat() can
  /// push the player over a story or level threshold.
  /// </summary>
  static void save(int iLv, string strStory, int iPer, int iExp)
  {
    PlayerPrefs.SetInt("NowLv", iLv);
    PlayerPrefs.SetString("StoryCSVName", strStory);
    PlayerPrefs.SetInt("NowStoryPercentage", iPer);
    PlayerPrefs.SetInt("Exp", iExp);
  }

  static GameObject find(string path)
  {
    // Paths are relative to the UI root, so every path passed to find, click, label and sprite
    // starts at a panel name such as "Panel4/".
    Transform t = GameHost.goUIRoot.transform.FindChild(path);
    // Returns null rather than throwing, so Assert.Null(find(...)) can prove a panel was closed or
    // never created.
    return t == null ? null : t.gameObject;
  }

  static bool click(string path) { return GameHost.Click(path); }
  /// <summary>
  /// label and sprite throw on a missing path, so they are only used where the object must exist.
  /// </summary>
  static string label(string path) { return find(path).GetComponent<UILabel>().text; }
  static string sprite(string path) { return find(path).GetComponent<UISprite>().spriteName; }
  static string bgm() { return GameObject.Find("BGM").GetComponent<AudioSource>().clip.name; }
  /// <summary>
  /// Exact match against log lines such as "sound op" or "scene LoadGameToStoryScene".
  /// </summary>
  static bool logged(string str) { return Engine.listLog.Contains(str); }

  // 経験値5のフード（なければ最初のフード）をタップして、食べ終わるまで待つ
  static ObjFoodType eat(GameMng gm)
  {
    // Prefers a 5-exp food so the experience sums in the tests are predictable; when none matches,
    // FirstOrDefault yields a default whose goObj is null and the next line falls back.
    ObjFoodType S_Food = gm.listFoodAppear.FirstOrDefault(f => gm.fArrFoodSpec[f.iFoodType] == 5);
    if (S_Food.goObj == null) S_Food = gm.listFoodAppear[0];
    // The click must be accepted, otherwise the test fails here instead of at a later, less clear
    // assertion.
    Assert.True(GameHost.Click(S_Food.goObj));
    // Three seconds of engine time is enough for the food to be eaten and removed, as
    // TappedFoodIsEatenForCoinsAndExp checks after the same wait.
    Engine.Run(3f);
    return S_Food;
  }

  /// <summary>
  /// Path prefixes shared by many tests for the header status, footer buttons and setting pop-up.
  /// </summary>
  const string HEADER = "Panel3/Header(Clone)/Status/";
  const string FOOTER = "Panel5/Footer(Clone)/";
  const string SETTING = "Panel4/Setting(Clone)/";

  [Fact]
  public void NewPlayerGetsOpening()
  {
    // No OpeningState key was set, so this launch counts as a new player.
    restart();
    Assert.NotNull(find("Panel4/OpPanel(Clone)"));
    Assert.Equal("op", bgm());
    Assert.True(logged("sound op"));
    Assert.Null(find("Panel3/Header(Clone)"));
    // The white end fade exists but stays inactive during the opening.
    Assert.False(find("WhiteEndFade").activeSelf);
  }

  [Fact]
  public void OpeningState2GoesToStoryScene()
  {
    // State 2 makes the launch jump straight to the story scene rather than showing the game.
    PlayerPrefs.SetInt("OpeningState", 2);
    restart();
    Assert.True(logged("scene LoadGameToStoryScene"));
  }

  [Fact]
  public void OpeningEndsInGameDisplay()
  {
    GameMng gm = restart();
    // Pressing start finishes the opening and builds the whole game screen in one step.
    Assert.True(click("Panel4/OpPanel(Clone)/StartBtn"));
    Assert.Null(find("Panel4/OpPanel(Clone)"));
    Assert.Equal("game_bg", sprite("Panel1/GameBg(Clone)"));
    Assert.NotNull(find("Panel2/CharaGirl(Clone)"));
    Assert.Equal("0/100", label(HEADER + "ExpTxt"));
    Assert.Equal("status_story1", sprite(HEADER + "Lv/1"));
    Assert.Equal("status_story2", sprite(HEADER + "Lv/2"));
    Assert.True(find("Panel3/HamuGage(Clone)/5").activeSelf);
    Assert.NotNull(find(FOOTER + "ChangeBtn"));
    // The opening leaves no LastFoodAppearTime, yet the field is full at once.
    Assert.Equal(gm.iFoodMaxNum, gm.listFoodAppear.Count);
    Assert.NotNull(find("Panel4/Help(Clone)"));
    Assert.Equal("play1", bgm());
    // Finishing the opening stores state 1, the same value start() seeds for returning players.
    Assert.Equal(1, PlayerPrefs.GetInt("OpeningState"));
  }

  [Fact]
  public void FoodAppearsOverTimeUpToMax()
  {
    // Setting the last appearance to now starts the field empty and times spawns from this launch.
    PlayerPrefs.SetString("LastFoodAppearTime", DateTime.Now.Ticks.ToString());
    GameMng gm = start();
    Assert.Empty(gm.listFoodAppear);
    Engine.Run(gm.fFoodAppearTime + 0.1f);
    Assert.Single(gm.listFoodAppear);
    // Twelve more intervals are more than enough to reach the cap, proving spawning stops at
    // iFoodMaxNum.
    Engine.Run(gm.fFoodAppearTime * 12);
    Assert.Equal(gm.iFoodMaxNum, gm.listFoodAppear.Count);
    // Per-kind counters FoodAppearNum1 to 12 are expected to total the number of foods on the
    // field.
    Assert.Equal(gm.iFoodMaxNum, Enumerable.Range(1, 12).Sum(i => PlayerPrefs.GetInt("FoodAppearNum" + i)));
  }

  [Fact]
  public void TappedFoodIsEatenForCoinsAndExp()
  {
    GameMng gm = start();
    // Picks a food whose exp, added to the starting Exp of 1, stays below iNeedExpStory30, so
    // eating it cannot trigger a story and the header stays on level 1.
    ObjFoodType S_Food = gm.listFoodAppear.First(f => 1 + gm.fArrFoodSpec[f.iFoodType] < gm.iNeedExpStory30);
    Assert.True(GameHost.Click(S_Food.goObj));
    // A second tap on a food already being eaten is refused.
    Assert.False(GameHost.Click(S_Food.goObj));
    Assert.NotNull(find("Panel2/TapParticle(Clone)"));
    Engine.Run(3f);
    // Unity's bool conversion of a destroyed object is false, so this checks the food object was
    // destroyed.
    Assert.False(S_Food.goObj);
    Assert.Equal(gm.iFoodMaxNum - 1, gm.listFoodAppear.Count);
    Assert.Equal((1 + (int)gm.fArrFoodSpec[S_Food.iFoodType]) + "/100", label(HEADER + "ExpTxt"));
    // Eating drops as many coin objects under Panel2 as iCoinGetNums lists for that food kind.
    Assert.Equal(gm.iCoinGetNums[S_Food.iFoodType], find("Panel2").GetComponentsInChildren<MoneyCtrl>().Length);
  }

  [Fact]
  public void TappedCoinRaisesMoney()
  {
    GameMng gm = start();
    eat(gm);
    // Picks up one of the coins dropped by eat().
    Assert.True(click("Panel2/Money(Clone)"));
    Assert.Equal("1", label(HEADER + "MoneyTxt"));
    Assert.Equal(1, PlayerPrefs.GetInt("HaveMoney"));
    Assert.Contains(GameObject.Find("Sound").GetComponents<AudioSource>(), a => a.clip.name == "coin");
    // Money is read back from HaveMoney on relaunch.
    restart();
    Assert.Equal("1", label(HEADER + "MoneyTxt"));
  }

  [Fact]
  public void StoryProgressLoadsStoryScene()
  {
    // Level 1, story 1_1_1 at percentage 1, Exp 29: one more food crosses the next story
    // threshold.
    save(1, "1_1_1", 1, 29);
    GameMng gm = start();
    eat(gm);
    Assert.Equal("1_1_2", PlayerPrefs.GetString("StoryCSVName"));
    // The second character of the ViewedStory flag string marks story 1_1_2 as seen.
    Assert.Equal('1', PlayerPrefs.GetString("ViewedStory")[1]);
    Assert.True(logged("scene LoadGameToStoryScene"));

    restart();
    // PPMng is expected to reload the same story name and viewed flags on relaunch.
    Assert.Equal("1_1_2", PPMng.Instance.getStoryCSVName());
    Assert.Equal('1', PPMng.Instance.cViewedStorys[1]);
  }

  [Fact]
  public void LastStoryOfLevelRaisesLevel()
  {
    // Exp 99 plus the 5 exp normally picked by eat() makes 104, past the 100 needed for level 1;
    // the relaunched header then reads 4/200 on level 2.
    save(1, "1_1_3", 3, 99);
    GameMng gm = start();
    eat(gm);
    Assert.Equal(2, PlayerPrefs.GetInt("NowLv"));
    Assert.Equal("2_1_1", PlayerPrefs.GetString("StoryCSVName"));
    restart();
    Assert.Equal("4/200", label(HEADER + "ExpTxt"));
    Assert.Equal("status_story1", sprite(HEADER + "Lv/2"));
  }

  [Fact]
  public void StoryPanelReplaysStoryAndEndingAndReopens()
  {
    start();
    Assert.True(click(FOOTER + "Story"));
    // Choosing a story from the history panel passes its file name through StoryCSVNameFromPopUp
    // rather than StoryCSVName.
    Assert.True(click("Panel4/SroryHistryPanel(Clone)/Story1"));
    Assert.Equal("1_1_1", PlayerPrefs.GetString("StoryCSVNameFromPopUp"));
    Engine.Run(2f);
    // The two-second run covers the scene change, which must be logged exactly once.
    Assert.Single(Engine.listLog, "scene LoadGameToStoryScene");
    Assert.Equal("LoadGameToStoryScene", GameHost.strOtherScene);
    Assert.Null(GameObject.Find("GameMng"));

    // The history panel reopens on relaunch, so the ending button can be clicked without opening
    // it again.
    restart();
    Assert.True(click("Panel4/SroryHistryPanel(Clone)/Ending2"));
    Assert.NotNull(find("Panel4/End2Panel(Clone)"));
    Assert.Null(find("Panel4/SroryHistryPanel(Clone)"));

    // The history panel is still expected after a second relaunch, with the ending-popup flag left
    // at 0.
    restart();
    Assert.NotNull(find("Panel4/SroryHistryPanel(Clone)"));
    Assert.Equal(0, PlayerPrefs.GetInt("PopUpStoryHistryPanelED"));
  }

  [Fact]
  public void ChangeButtonShowsAndHidesFooter()
  {
    GameMng gm = start();
    // The footer Item row starts hidden at y -120 and slides to 0.
    Assert.Equal(-120f, find(FOOTER + "Item").transform.localPosition.y);
    Assert.True(click(FOOTER + "ChangeBtn"));
    Engine.Run(0.5f);
    Assert.Equal(0f, find(FOOTER + "Item").transform.localPosition.y);
    // After opening, the change button's argument is "2", so the next click closes the row again.
    Assert.Equal("2", gm.S_Footer.S_ChangeBtn.bmObj.strArrArg[0]);
    Assert.True(click(FOOTER + "ChangeBtn"));
    Engine.Run(0.5f);
    Assert.Equal(-120f, find(FOOTER + "Item").transform.localPosition.y);

    Assert.True(click(FOOTER + "Setting"));
    // While the setting pop-up is open the Item button is tinted and refuses clicks.
    Assert.Equal(100, find(FOOTER + "Item").GetComponent<UISprite>().color.r);
    Assert.False(click(FOOTER + "Item"));
  }

  [Fact]
  public void PopUpsOpenAndClose()
  {
    GameMng gm = start();
    // Each row holds the opener path, the pop-up it creates and that pop-up's close button.
    string[][] popUps =
    {
      new[] { FOOTER + "Chara", "Panel4/CharaPanel(Clone)", "Panel4/CharaPanel(Clone)/CloseBtn" },
      new[] { FOOTER + "Story", "Panel4/SroryHistryPanel(Clone)", "Panel4/SroryHistryPanel(Clone)/CloseBtn" },
      new[] { FOOTER + "Item", "Panel4/ItemPanel(Clone)", "Panel4/ItemPanel(Clone)/CloseBtn" },
      new[] { FOOTER + "Setting", "Panel4/Setting(Clone)", SETTING + "SettingContents/CloseBtn" },
      new[] { "Panel3/HamuGage(Clone)", "Panel4/HamuPanel(Clone)", "Panel4/HamuPanel(Clone)/CloseBtn" },
    };
    foreach (string[] p in popUps)
    {
      Assert.True(click(p[0]), p[0]);
      Assert.NotNull(find(p[1]));
      // Every pop-up in the table comes with the shared black background, which must go away when
      // it closes.
      Assert.NotNull(find("Panel4/PopUpBgBlack(Clone)"));
      Assert.True(click(p[2]), p[2]);
      Assert.Null(find(p[1]));
      Assert.Null(find("Panel4/PopUpBgBlack(Clone)"));
    }

    Assert.True(click(FOOTER + "Chara"));
    Assert.True(click("Panel4/CharaPanel(Clone)/SpecialBtn"));
    Assert.True(click("Panel4/SpecialPanel(Clone)/CloseBtn"));
    Assert.Null(find("Panel4/SpecialPanel(Clone)"));
    Assert.True(click("Panel4/CharaPanel(Clone)/CloseBtn"));

    // The first purchase flag set makes the shop count label read "1".
    PlayerPrefs.SetString("PurchasedItem", "100000");
    Assert.True(click(FOOTER + "Item"));
    Assert.True(click("Panel4/ItemPanel(Clone)/ShopBtn"));
    // Opening the shop replaces the item panel, which comes back when the shop closes.
    Assert.Null(find("Panel4/ItemPanel(Clone)"));
    Assert.Equal("￥120", label("Panel5/PurchasePanel(Clone)/Items/1/BuyBtn/PriceLabel"));
    Assert.Equal("1", label("Panel5/PurchasePanel(Clone)/Index/PurchaseItemHaveNoLabel"));
    Assert.True(click("Panel5/PurchasePanel(Clone)/RestoreBtn"));
    Assert.True(click("Panel5/RestoreConfirm(Clone)/CloseBtn"));
    Assert.Null(find("Panel5/RestoreConfirm(Clone)"));
    Assert.True(click("Panel5/PurchasePanel(Clone)/CloseBtn"));
    Assert.Null(find("Panel5/PurchasePanel(Clone)"));
    Assert.NotNull(find("Panel4/ItemPanel(Clone)"));
    Assert.True(click("Panel4/ItemPanel(Clone)/CloseBtn"));

    // Sent directly as a message, with no button click; the money label reads 100 afterwards.
    GameHost.Send("ctrlPopUpAfterMovieCMBtn", new[] { "Open" });
    Assert.Equal("100", label(HEADER + "MoneyTxt"));
    Assert.True(click("Panel4/AfterMovieCM(Clone)/CloseBtn"));
    Assert.Null(find("Panel4/AfterMovieCM(Clone)"));
  }

  [Fact]
  public void Item1SpeedsFoodAndSurvivesRestart()
  {
    PlayerPrefs.SetInt("HaveItem1", 1);
    // Last appearance is now, so any food seen after 3.1 s comes from the item's faster spawning.
    PlayerPrefs.SetString("LastFoodAppearTime", DateTime.Now.Ticks.ToString());
    GameMng gm = start();
    Assert.True(click(FOOTER + "Item"));
    Assert.True(click("Panel4/ItemPanel(Clone)/UseBtn1"));
    // Using the item consumes the single held copy.
    Assert.Equal(0, PlayerPrefs.GetInt("HaveItem1"));
    Assert.NotNull(find("Panel1/ItemUseBg(Clone)"));
    Assert.Equal("play5", bgm());
    Engine.Run(3.1f);
    Assert.Equal(3, gm.listFoodAppear.Count);

    // Item time left survives a relaunch, together with its background and music.
    gm = restart();
    Assert.NotNull(find("Panel1/ItemUseBg(Clone)"));
    Assert.Equal("play5", bgm());
    Assert.True(click("Panel3/HamuGage(Clone)"));
    Assert.True(click("Panel4/HamuPanel(Clone)/CloseBtn"));
    Assert.Equal("play5", bgm());
    // About 3.1 s of item time were already spent, so running fItemUseTime minus 2 s passes its
    // end by about 1.1 s.
    Engine.Run(gm.fItemUseTime - 2f);
    Assert.Null(find("Panel1/ItemUseBg(Clone)"));
    Assert.Equal("play1", bgm());
    // ItemRestTime is cleared to 0 once the item wears off.
    Assert.Equal(0f, PlayerPrefs.GetFloat("ItemRestTime"));

    // 持っていないアイテムは使えない
    Assert.True(click(FOOTER + "Item"));
    // With HaveItem1 at 0 the click is accepted but nothing starts.
    Assert.True(click("Panel4/ItemPanel(Clone)/UseBtn1"));
    Assert.Equal(0, PlayerPrefs.GetInt("HaveItem1"));
    Assert.Null(find("Panel1/ItemUseBg(Clone)"));
  }

  [Fact]
  public void Item2DoublesExpForItsTime()
  {
    PlayerPrefs.SetInt("HaveItem2", 1);
    GameMng gm = start();
    Assert.True(click(FOOTER + "Item"));
    Assert.True(click("Panel4/ItemPanel(Clone)/UseBtn2"));
    Assert.Equal("play6", bgm());
    eat(gm);
    // Exp 1 plus a doubled 5-exp food gives 11.
    Assert.Equal(11, PlayerPrefs.GetInt("Exp"));
    // Waiting the whole item time ends the doubling.
    Engine.Run(gm.fItemUseTime2);
    Assert.Null(find("Panel1/ItemUseBg(Clone)"));
    eat(gm);
    // The next 5-exp food adds only 5, giving 16.
    Assert.Equal(16, PlayerPrefs.GetInt("Exp"));

    Assert.True(click(FOOTER + "Item"));
    Assert.True(click("Panel4/ItemPanel(Clone)/UseBtn2"));
    Assert.Equal(0, PlayerPrefs.GetInt("HaveItem2"));
    // Pressing use with no item left does not start the item again.
    Assert.False(gm.bItemUseFlg2);
  }

  [Fact]
  public void GachaDrawSpendsAGaugePoint()
  {
    PlayerPrefs.SetInt("GachaGagePoint", 1);
    // LastGachaTime is stored with DateTime.ToString, not as ticks like the food time.
    PlayerPrefs.SetString("LastGachaTime", DateTime.Now.ToString());
    GameMng gm = start();
    // With fewer than five points the gauge shows its countdown.
    Assert.True(find("Panel3/HamuGage(Clone)/CountTime").activeSelf);
    Assert.True(click("Panel3/HamuGage(Clone)"));
    Assert.Equal("hamu_gage1", sprite("Panel4/HamuPanel(Clone)/HungryLv/1"));
    Assert.Equal("hamu_gage2", sprite("Panel4/HamuPanel(Clone)/HungryLv/2"));
    Assert.True(click("Panel4/HamuPanel(Clone)/DrawBtn"));
    Assert.Equal(0, PlayerPrefs.GetInt("GachaGagePoint"));
    Assert.False(find("Panel3/HamuGage(Clone)/1").activeSelf);
    Assert.Equal("hamu_gage2", sprite("Panel4/HamuPanel(Clone)/HungryLv/1"));
    // One draw yields exactly one item of either kind.
    Assert.Equal(1, PlayerPrefs.GetInt("HaveItem1") + PlayerPrefs.GetInt("HaveItem2"));

    // With no points left a second draw gives nothing and the counts stay as they are.
    Assert.True(click("Panel4/HamuPanel(Clone)/DrawBtn"));
    Assert.Equal(0, PlayerPrefs.GetInt("GachaGagePoint"));
    Assert.Equal(1, PlayerPrefs.GetInt("HaveItem1") + PlayerPrefs.GetInt("HaveItem2"));
  }

  [Fact]
  public void SettingsSoundLinksReviewAndReset()
  {
    // These purchase flags must survive the reset below.
    PlayerPrefs.SetString("PurchasedItem", "010000");
    start();
    Assert.True(click(FOOTER + "Setting"));
    Assert.True(click(SETTING + "SettingContents/SoundOnOff"));
    Assert.Equal(0f, AudioListener.volume);
    // AudioSetting 2 means sound is off, and the global listener volume is 0.
    Assert.Equal(2, PlayerPrefs.GetInt("AudioSetting"));
    Assert.Equal("sound_off", sprite(SETTING + "SettingContents/SoundOnOff"));
    // Log size is recorded here so the last assertion can check that nothing after muting logged a
    // sound.
    int iLog = Engine.listLog.Count;

    Assert.True(click(SETTING + "SettingContents/StafBtn"));
    Assert.True(find(SETTING + "StaffContents").activeSelf);
    Assert.True(click(SETTING + "StaffContents/BackBtn"));
    Assert.True(click(SETTING + "SettingContents/RulesBtn"));
    Assert.True(click(SETTING + "SettingContents/TradeBtn"));
    // Each link button logs its URL instead of opening a browser.
    Assert.True(logged("url https://app-provider.example/smartphone_app/RulesOnUse.html"));
    Assert.True(logged("url https://app-provider.example/smartphone_app/DispBaseOnSpeTrade.html"));

    Assert.True(click(SETTING + "SettingContents/ReviewBtn"));
    Assert.True(click(SETTING + "ConfirmReview/YesBtn"));
    Assert.Equal(1, PlayerPrefs.GetInt("Review"));
    Assert.Contains(Engine.listLog, s => s.StartsWith("url ") && s.Contains("review"));
    // Leaving and returning to the app after the review link closes the setting pop-up and shows
    // the thank-you pop-up.
    Engine.Pause(true);
    Engine.Pause(false);
    Assert.Null(find("Panel4/Setting(Clone)"));
    Assert.True(click("Panel4/ThankYouReviewPopUp(Clone)/CloseBtn"));
    // Review goes from 1, request sent, to 2 once the thank-you pop-up is closed.
    Assert.Equal(2, PlayerPrefs.GetInt("Review"));

    Assert.True(click(FOOTER + "Setting"));
    Assert.True(click(SETTING + "SettingContents/ResetBtn"));
    Assert.True(click(SETTING + "ConfirmReset/YesBtn"));
    // Reset reloads the scene after a two-second wait.
    Engine.Run(2f);
    Assert.True(logged("scene LoadStoryToGameScene"));
    // Reset clears game progress, so the opening shows again, but keeps purchases and the sound
    // setting.
    Assert.False(PlayerPrefs.HasKey("OpeningState"));
    Assert.Equal("010000", PlayerPrefs.GetString("PurchasedItem"));
    Assert.Equal(2, PlayerPrefs.GetInt("AudioSetting"));
    Assert.NotNull(find("Panel4/OpPanel(Clone)"));
    Assert.DoesNotContain(Engine.listLog.Skip(iLog), s => s.StartsWith("sound "));
  }

  [Fact]
  public void HelpPagesTurnUntilClose()
  {
    restart();
    Assert.True(click("Panel4/OpPanel(Clone)/StartBtn"));
    // Help has three pages; Close only shows on the last one, where Next is hidden.
    const string HELP = "Panel4/Help(Clone)/";
    Assert.False(find(HELP + "Close").activeSelf);
    Assert.True(click(HELP + "Next"));
    Assert.True(click(HELP + "Next"));
    Assert.Equal("help3", sprite(HELP + "Contents"));
    Assert.False(find(HELP + "Next").activeSelf);
    Assert.True(click(HELP + "Close"));
    Assert.Null(find("Panel4/Help(Clone)"));
    // Closing help removes the Help component from Panel4 as well as its object.
    Assert.Null(find("Panel4").GetComponent<Help>());
    // Footer buttons take clicks again once help is closed.
    Assert.True(find(FOOTER + "Item").GetComponent<BoxCollider>().enabled);
  }

  [Fact]
  public void PauseAndResume()
  {
    // StillGet 1 makes the first-get still panel show at launch.
    PlayerPrefs.SetInt("StillGet", 1);
    PlayerPrefs.SetString("LastFoodAppearTime", DateTime.Now.Ticks.ToString());
    GameMng gm = start();
    // The SNS button grants an item; the grant is checked after resuming.
    Assert.True(click("Panel4/StillFirstGetPanel(Clone)/SNSBtn"));
    Engine.Pause(true);
    // Pausing schedules the long-absence notification about three minutes ahead.
    DateTime dtPush = GameObject.FindWithTag("Fello").GetComponent<FelloPush>().dicNotification["LongTimeSpan"];
    Assert.InRange((dtPush - DateTime.Now).TotalMinutes, 2.9, 3.1);
    // Moving the last appearance 12 s back while paused makes resume add two foods, like the
    // 12-second case of FoodOfTimeAwayIsAddedUpToMax.
    PlayerPrefs.SetString("LastFoodAppearTime", DateTime.Now.AddSeconds(-12).Ticks.ToString());
    Engine.Pause(false);
    Assert.Equal(2, gm.listFoodAppear.Count);
    Assert.Equal(1, PlayerPrefs.GetInt("HaveItem1"));
    // After the SNS reward the panel title changes and its SNS button hides.
    Assert.Equal("still_get2", sprite("Panel4/StillFirstGetPanel(Clone)/Title"));
    Assert.False(find("Panel4/StillFirstGetPanel(Clone)/SNSBtn").activeSelf);

    Assert.True(click("Panel4/StillFirstGetPanel(Clone)/CloseBtn"));
    Assert.True(click(FOOTER + "Story"));
    Engine.Quit();
    // Quitting while the history panel is open is expected to leave PopUpStoryHistryPanel at 0.
    Assert.Equal(0, PlayerPrefs.GetInt("PopUpStoryHistryPanel"));
  }

  [Fact]
  public void StillGetThenStillBonus()
  {
    // Level 3, story 3_1_2 at percentage 2, Exp 179: one food moves to 3_1_3, which unlocks still
    // 1.
    save(3, "3_1_2", 2, 179);
    GameMng gm = start();
    eat(gm);
    Assert.Equal("3_1_3", PlayerPrefs.GetString("StoryCSVName"));
    Assert.Equal('1', PlayerPrefs.GetString("StillBtnOpened")[0]);
    restart();
    Assert.Equal("still01", sprite("Panel4/StillFirstGetPanel(Clone)/StillIcon"));
    // Showing the first-get panel sets StillGet to 99.
    Assert.Equal(99, PlayerPrefs.GetInt("StillGet"));

    save(3, "3_1_2", 2, 179);
    // Deleting the key makes start() seed it again an hour back, refilling the field that the
    // first run partly ate.
    PlayerPrefs.DeleteKey("LastFoodAppearTime");
    gm = start();
    eat(gm);
    gm = restart();
    Assert.Equal("still01", sprite("Panel4/StillBonusPanel(Clone)/StillIcon"));
    // Reaching the same still again gives the bonus panel and 50 money instead of the first-get
    // panel.
    Assert.Equal("50", label(HEADER + "MoneyTxt"));
    Assert.True(click("Panel4/StillBonusPanel(Clone)/CloseBtn"));
    Assert.Null(find("Panel4/StillBonusPanel(Clone)"));
  }

  [Fact]
  public void PurchasedItemsTakeEffect()
  {
    // The five set purchase flags raise the food cap, food rates and spawn speed, remove ads and
    // raise exp.
    PlayerPrefs.SetString("PurchasedItem", "111110");
    GameMng gm = start();
    Assert.Equal(14, gm.listFoodAppear.Count);
    Assert.Equal(new[] { 75, 20, 5 }, new[] { gm.iFoodNRate, gm.iFoodRRate, gm.iFoodSRRate });
    Assert.Equal(3.5f, gm.fFoodAppearTime);
    Engine.Run(1f);
    // Ads are checked after one second, giving the ad manager a frame to apply the purchases.
    Assert.False(AdsManager.instance.bBannerView);
    Assert.False(AdsManager.instance.bNativeView);
    ObjFoodType S_Food = eat(gm);
    // Exp 1 plus the eaten food's spec times 1.5, truncated to an int.
    Assert.Equal(1 + (int)(gm.fArrFoodSpec[S_Food.iFoodType] * 1.5f), PlayerPrefs.GetInt("Exp"));
  }

  [Fact]
  public void BgmByClubAndFinishedSoundsRemoved()
  {
    // Club type 2 picks the play3 music and the second background.
    PlayerPrefs.SetInt("ClubActType", 2);
    GameMng gm = start();
    Assert.Equal("play3", bgm());
    Assert.Equal("game_bg2", sprite("Panel1/GameBg2(Clone)"));
    Assert.True(GameObject.Find("BGM").GetComponent<AudioSource>().loop);
    gm.setOneShot("coin");
    gm.setOneShot("button");
    Assert.Equal(2, GameObject.Find("Sound").GetComponents<AudioSource>().Length);
    // One second lets both one-shot sounds finish; finished sources are removed when the next
    // one-shot is added, leaving only "cancel".
    Engine.Run(1f);
    gm.setOneShot("cancel");
    Assert.Single(GameObject.Find("Sound").GetComponents<AudioSource>());
    Assert.True(logged("sound play3") && logged("sound coin") && logged("sound cancel"));
  }

  //====================
  //      ジョブが頼るルール
  //====================
  [Fact]
  public void SideStoryAt80PercentAfterFirstEnding()
  {
    // EndComp 1 plus Exp 79: a 5-exp food makes 84 of the 100 shown for level 1, which sends the
    // player to side story 1_9_1.
    save(1, "1_1_3", 3, 79);
    PlayerPrefs.SetInt("EndComp", 1);
    GameMng gm = start();
    eat(gm);
    Assert.Equal("1_9_1", PlayerPrefs.GetString("StoryCSVName"));
    Assert.Equal('1', PlayerPrefs.GetString("ViewedStory")[3]);
    Assert.Equal('1', PlayerPrefs.GetString("StillBtnOpened")[4]);
    Assert.True(logged("scene LoadGameToStoryScene"));
  }

  [Fact]
  public void SideStory4_9_1GoesOnByStoryNumber()
  {
    save(4, "4_9_1", 3, 399);
    // After side story 4_9_1 the next story comes from NowStoryNo: 2 leads to 5_2_1 and level 5.
    PlayerPrefs.SetInt("NowStoryNo", 2);
    GameMng gm = start();
    eat(gm);
    Assert.Equal("5_2_1", PlayerPrefs.GetString("StoryCSVName"));
    Assert.Equal(5, PlayerPrefs.GetInt("NowLv"));
    Assert.Equal('1', PlayerPrefs.GetString("ViewedStory")[25]);
  }

  // 最後のレベルではフードは時間でしか出ない
  static void eatAtLastLevel(GameMng gm)
  {
    // The extra 0.1 s lets one food spawn so eat() has something to tap.
    Engine.Run(gm.fFoodAppearTime + 0.1f);
    eat(gm);
  }

  [Fact]
  public void Story7_1_2GoesOnByLovedCharacter()
  {
    save(7, "7_1_2", 2, 415);
    // At 7_1_2 the next story is picked by LoveCharaNo: 3 leads to 7_3_3.
    PlayerPrefs.SetInt("LoveCharaNo", 3);
    eatAtLastLevel(start());
    Assert.Equal("7_3_3", PlayerPrefs.GetString("StoryCSVName"));
    Assert.Equal('1', PlayerPrefs.GetString("ViewedStory")[45]);
  }

  [Theory]
  [InlineData("7_2_3", "End1Panel", 47)]
  [InlineData("7_4_3", "End2Panel", 48)]
  public void LastStoriesFadeToEnding(string strStory, string strEnding, int iViewed)
  {
    // The last story of each route ends the game, not a story scene: the footer hides at once and
    // the ending panel shows after a two-second fade.
    save(7, strStory, 3, 695);
    GameMng gm = start();
    eatAtLastLevel(gm);
    Assert.Equal(1, PlayerPrefs.GetInt("EndComp"));
    Assert.False(find("Panel5/Footer(Clone)").activeSelf);
    Engine.Run(2f);
    Assert.NotNull(find("Panel4/" + strEnding + "(Clone)"));
    Assert.Equal('1', PlayerPrefs.GetString("ViewedStory")[iViewed]);
    Assert.True(gm.bNowEnd);
    Assert.DoesNotContain("scene LoadGameToStoryScene", Engine.listLog);
  }

  [Theory]
  [InlineData(1, 0, new[] { 1, 2, 4, 6, 8, 11 })]
  [InlineData(3, 1, new[] { 7, 9, 10, 12 })]
  [InlineData(5, 2, new[] { 3, 5, 10, 12 })]
  public void FoodKindFollowsLevelAndClub(int iLv, int iClub, int[] iKinds)
  {
    // The food kinds allowed at launch depend on both level and club; each spawned object is named
    // after its kind.
    PlayerPrefs.SetInt("NowLv", iLv);
    PlayerPrefs.SetInt("ClubActType", iClub);
    GameMng gm = start();
    Assert.All(gm.listFoodAppear, f => Assert.Contains(f.iFoodType, iKinds));
    Assert.All(gm.listFoodAppear, f => Assert.Equal("Food" + f.iFoodType + "(Clone)", f.goObj.name));
  }

  [Theory]
  [InlineData(12, 2)]
  [InlineData(3600, 10)]
  public void FoodOfTimeAwayIsAddedUpToMax(int iSeconds, int iFoods)
  {
    // 12 s away yields 2 foods and an hour yields the 10-food cap that the other one-hour launches
    // reach.
    PlayerPrefs.SetString("LastFoodAppearTime", DateTime.Now.AddSeconds(-iSeconds).Ticks.ToString());
    Assert.Equal(iFoods, start().listFoodAppear.Count);
  }

  [Theory]
  [InlineData(4, 3, 5)]
  [InlineData(2, -1.1, 2)]
  public void GachaPointsComeBackForTimeAwayUpToFive(int iPoint, double dSpans, int iExpected)
  {
    PlayerPrefs.SetInt("GachaGagePoint", iPoint);
    // A point comes back every 300 s: 4 points plus 3 spans is capped at 5, and a time 1.1 spans
    // in the future adds nothing to 2.
    PlayerPrefs.SetString("LastGachaTime", DateTime.Now.AddSeconds(-300 * dSpans).ToString());
    start();
    Assert.Equal(iExpected, PlayerPrefs.GetInt("GachaGagePoint"));
    Assert.Equal(iExpected, Enumerable.Range(1, 5).Count(i => find("Panel3/HamuGage(Clone)/" + i).activeSelf));
  }

  [Fact]
  public void GachaPointComesBackWhilePlaying()
  {
    PlayerPrefs.SetInt("GachaGagePoint", 4);
    // Only 1 s short of the next point, so the countdown reads "00:0" and a real 1.1 s sleep
    // crosses the boundary.
    PlayerPrefs.SetString("LastGachaTime", DateTime.Now.AddSeconds(-299).ToString());
    start();
    Assert.StartsWith("00:0", label("Panel3/HamuGage(Clone)/CountTime/TimeLabel"));
    // Real time passes here because the gacha clock follows DateTime.Now, not engine time.
    System.Threading.Thread.Sleep(1100);
    Engine.Run(1f);
    Assert.Equal(5, PlayerPrefs.GetInt("GachaGagePoint"));
    Assert.True(find("Panel3/HamuGage(Clone)/5").activeSelf);
    Engine.Run(1f);
    // Once the gauge is full the countdown hides after one more step.
    Assert.False(find("Panel3/HamuGage(Clone)/CountTime").activeSelf);
  }

  // 離れていた時間の残りは次のポイントに回る
  [Fact]
  public void GachaTimeLeftOverCountsTowardTheNextPoint()
  {
    PlayerPrefs.SetInt("GachaGagePoint", 2);
    // 1.5 spans give one point, from 2 to 3, and the remaining half span of 150 s leaves the
    // countdown at "02:".
    PlayerPrefs.SetString("LastGachaTime", DateTime.Now.AddSeconds(-300 * 1.5).ToString());
    start();
    Assert.Equal(3, PlayerPrefs.GetInt("GachaGagePoint"));
    Assert.StartsWith("02:", label("Panel3/HamuGage(Clone)/CountTime/TimeLabel"));
  }

  // 一時停止していた間の分も、残りの時間も、次の回で回復する
  [Fact]
  public void GachaPointsComeBackForPausedTime()
  {
    PlayerPrefs.SetInt("GachaGagePoint", 2);
    PlayerPrefs.SetString("LastGachaTime", DateTime.Now.AddMinutes(-4).ToString());
    start();
    Engine.Pause(true);
    // Four minutes before launch plus 11 minutes moved back while paused make 15 minutes, three
    // spans, so 2 points become 5.
    PPMng.Instance.dtBeforeGachaTime -= TimeSpan.FromMinutes(11);
    Engine.Pause(false);
    Engine.Run(4f);
    Assert.Equal(5, PlayerPrefs.GetInt("GachaGagePoint"));
    Assert.True(find("Panel3/HamuGage(Clone)/5").activeSelf);
  }

  [Fact]
  public void HelpFromSettingKeepsSettingAndBlackBackground()
  {
    start();
    Assert.True(click(FOOTER + "Setting"));
    Assert.True(click(SETTING + "SettingContents/HelpBtn"));
    Assert.True(click("Panel4/Help(Clone)/Next"));
    Assert.True(click("Panel4/Help(Clone)/Next"));
    // Help opened from settings returns to the setting pop-up, so the black background stays and
    // the footer keeps refusing clicks.
    Assert.True(click("Panel4/Help(Clone)/Close"));
    Assert.Null(find("Panel4/Help(Clone)"));
    Assert.NotNull(find("Panel4/Setting(Clone)"));
    Assert.NotNull(find("Panel4/PopUpBgBlack(Clone)"));
    Assert.False(find(FOOTER + "Item").GetComponent<BoxCollider>().enabled);
  }
}
