// One test for each thing the game does, driven as a player drives the host.
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Inherits Play, so each fact starts with a reset Engine, its own save folder, English as the
/// system language and random seed 7. After the fact, Play's Dispose fails it if any script logged
/// an error.
/// </summary>
public class JobTests : Play
{
	[Fact]
	public void Lobby_ShowsVersionSettingsQuitAndOpensTheOtherScenes()
	{
		Do("scene SceneLobby");
		Assert.Equal("ver.1.0", Text("Label Version"));
		Assert.False(Shown("Panel Setting"));

		// The settings panel saves as soon as a toggle changes: the check reads PlayerPrefs.txt
		// without leaving the scene. Each saved entry is a tab-separated line of key, type and
		// value.
		Do("click Sprite Setting", "click Toggle Sound Off", "click Toggle BGM Off");
		Assert.True(Obj("Toggle Sound Off").GetComponent<UIToggle>().value);
		Assert.False(Obj("Toggle BGM On").GetComponent<UIToggle>().value);
		Assert.False(Prefs.IsSoundOn || Prefs.IsBGMOn);
		Assert.Contains("IsBGMOn\tbool\tFalse", File.ReadAllText(Path.Combine(saveFolder, "PlayerPrefs.txt")));

		Do("key Escape");
		Assert.True(Shown("Panel Quit"));
		Do("click Sprite Quit Cancel");
		Assert.False(Shown("Panel Quit"));
		// Escape reopens the quit panel, and its OK prints a line containing "Quit".
		Assert.Contains("Quit", Do("key Escape", "click Sprite Quit OK"));

		// Clicking Play first goes to the story while IsToShowStory holds. After the flag is
		// cleared, the lobby is loaded again, since the earlier click left it, and Play then goes
		// straight to ScenePlay.
		Assert.Contains("scene SceneStory", Do("click Sprite Play"));
		Prefs.IsToShowStory = false;
		Assert.Contains("scene ScenePlay", Do("scene SceneLobby", "click Sprite Play"));
		Assert.Contains("scene SceneMission", Do("scene SceneLobby", "click Sprite Mission"));
	}

	[Fact]
	public void UpdateNotice_InThePlayersLanguage_EssentialHidesSkip()
	{
		// The language is switched before the lobby loads, and the lobby then shows Korean text.
		Do("lang ko", "scene SceneLobby");
		// The first text is expected in the label and the skip button is expected hidden, because
		// the last argument is true. Clicking update prints RzConst.MARKET_URL.
		SceneLobbyUI.Instance.TogglePanelUpdate(true, "업데이트", "Update", true);
		Assert.Equal("업데이트", Text("Label Update Notice"));
		Assert.False(Shown("Sprite Update Skip"));
		Assert.Contains(RzConst.MARKET_URL, Do("click Sprite Update"));
	}

	[Fact]
	public void Story_TypesTheStory_NextGoesToPlayOnceThenToTheLobby()
	{
		// After half a second the talk label holds only part of the sentence. It starts with
		// "Okay" but is not yet the whole line.
		Do("scene SceneStory", "wait 0.5");
		Assert.StartsWith("Okay", Text("Label Talk"));
		Assert.NotEqual("Okay, long story short!", Text("Label Talk"));

		// The first Next goes to play and clears IsToShowStory. A second visit to the story then
		// returns to the lobby.
		Assert.Contains("scene ScenePlay", Do("click Sprite Next"));
		Assert.False(Prefs.IsToShowStory);
		Assert.Contains("scene SceneLobby", Do("scene SceneStory", "click Sprite Next"));
	}

	[Fact]
	public void Missions_ShowProgress_TakeAReadyReward_SaveOnLeaving()
	{
		// The kill count is set before the scene loads, so the mission panel reads it. Mission 1
		// shows 50/50, which makes its reward ready. Mission 2 shows 60/250 and stays "Not Done".
		Prefs.MissionKillMobs = 60;
		Do("scene SceneMission");
		Assert.Equal("50/50", Text("Label Mission Progress 1"));
		Assert.Equal("60/250", Text("Label Mission Progress 2"));
		Assert.Equal("Not Done", Text("Label Reward 2"));

		// Taking reward 1 raises that mission's level character from '1' to '2' and pays 10 rings.
		// It also updates the ring label and overall progress to "5.0%", and shows a toast and one
		// gain effect.
		Do("click Sprite Reward 1");
		Assert.Equal('2', Prefs.MissionLv[0]);
		Assert.Equal(10, Prefs.Ring);
		Assert.Equal("10", Text("Label Ring"));
		Assert.Equal("Achieved", Text("Label Reward 1"));
		Assert.Equal("5.0%", Text("Label Progress"));
		Assert.True(Shown("Panel Toast"));
		Assert.Equal(1, Count("Gain Effect(Clone)"));

		// Escape leaves for the lobby, and the new mission level is already written to the save
		// file.
		Assert.Contains("scene SceneLobby", Do("key Escape"));
		Assert.Contains("MissionLv\tstring\t2", File.ReadAllText(Path.Combine(saveFolder, "PlayerPrefs.txt")));
	}

	[Fact]
	public void Hunting_WavesHitsKillsAndStages()
	{
		PlayWith();
		// Five seconds of play spawn five monsters.
		Do("wait 5");
		Assert.Equal(5, Count("Monster(Clone)"));

		// "hit A B" reports a collision between two named objects. One swing deals "10 A", leaving
		// 15 HP. Only the first seven characters of the animator trigger are compared.
		Do("hit Monster(Clone) Character");
		Assert.Equal("10 A", Obj("Label Attack DMG(Clone)").GetComponent<UILabel>().text);
		Assert.Equal(15, int.Parse(Obj("Monster(Clone)").GetComponent<MobHpBar>().HP.ToString()));
		Assert.Equal("DoSwing", Obj("Character").GetComponent<Animator>().lastTrigger.Substring(0, 7));

		// Each round sends three more hits to the first monster found. After five rounds the fact
		// expects five kills and a move to stage 2, with coins dropped along the way.
		for (int kill = 0; kill < 5; kill++)
			Do("hit Monster(Clone) Character", "hit Monster(Clone) Character", "hit Monster(Clone) Character");
		Assert.Equal(5, Prefs.HuntedMonsters);
		Assert.Equal(2, Prefs.Stage);
		Assert.Equal("2", Text("Label Stage No"));
		Assert.True(Count("Coin(Clone)") >= 5);
		// Within 1.5 s the level has risen, so the XP bar restarts at "0.0%" and a new wave has
		// spawned.
		Do("wait 1.5");
		Assert.Equal("0.0%", Text("Label Xp"));
		Assert.Equal("Lv.2", Text("Label Lv"));
		Assert.True(Count("Monster(Clone)") > 0);
		Assert.Contains("[Social] board board_level score 2", Do("wait 0.3") + Do("scene SceneLobby"));
	}

	[Fact]
	public void Drops_CoinsGemsAndRingsReachTheCounters()
	{
		// Skin levels are stored one character per skin as '0' plus the level. The second skin is
		// set to '0'+33 here. With this save, killing one monster drops three rings.
		PlayWith(p => p.SkinLv = "9" + (char)('0' + 33) + "000000");
		Do("wait 1.1", "hit Monster(Clone) Character", "hit Monster(Clone) Character", "hit Monster(Clone) Character");
		Assert.Equal(3, Count("Ring(Clone)"));

		// A coin that hits the ground boundary settles at (-1.6, 0.98, 0) within a second. Picking
		// it up shows "7 A" of gold.
		Do("hit Coin(Clone) Ground Boundary", "wait 1");
		Assert.Equal(new Vector3(-1.6f, 0.98f, 0f), Obj("Coin(Clone)").transform.position);
		Do("hit Coin(Clone) Character");
		Assert.Equal("7 A", Text("Label Gold"));
		Do("hit Ring(Clone) Character");
		Assert.Equal(1, Prefs.Ring);

		// The chest is placed at the world origin and the random seed fixed before the touch at
		// screen point 640, 360. The gem that drops is picked up, and the count shows 1.
		Obj("Chest").transform.position = new Vector3(0f, 0f, 0f);
		UnityEngine.Random.InitState(1);
		Do("touch 640 360", "hit Gem(Clone) Character");
		Assert.Equal("1", Text("Label Gem"));
	}

	[Fact]
	public void Chest_DriftsAndATouchDropsCoinsAndAPotionThatFliesToTheHero()
	{
		PlayWith();
		// Over half a second the chest drifts 0.2 left and 0.2 up. The check uses three decimals.
		Vector3 start = Obj("Chest").transform.position;
		Do("wait 0.5");
		Vector3 now = Obj("Chest").transform.position;
		Assert.Equal(start.x - 0.2f, now.x, 3);
		Assert.Equal(start.y + 0.2f, now.y, 3);

		UnityEngine.Random.InitState(5);
		// Describe's text ends in "screen (x, y)". The code skips the eight characters of "screen
		// (", drops ")" and splits on ", ". For example, "screen (612, 388)" becomes touch 612
		// 388.
		string screen = Commands.Describe(Obj("Chest"));
		string[] xy = screen.Substring(screen.IndexOf("screen (") + 8).TrimEnd(')').Split(", ");
		string dropped = Do("touch " + xy[0] + " " + xy[1]);
		// Output lines starting with "- " or "+ " mark objects removed or spawned. The whole
		// description goes into the failure message.
		Assert.True(dropped.Contains("- Chest"), screen + dropped);
		Assert.True(Count("Coin(Clone)") >= 10);
		Assert.Contains("+ Potion(Clone)", dropped);
		// The potion is gone within two seconds, and its gain effect appears at (-1.5, 0, 0).
		Assert.Contains("- Potion(Clone)", Do("wait 2"));
		Assert.Equal(new Vector3(-1.5f, 0f, 0f), Obj("Gain Effect(Clone)").transform.position);
	}

	[Fact]
	public void Magic_CastCooldownAutoCastAndSkillDamage()
	{
		PlayWith(p => p.Gem = 800);
		// One second in, casting skill A spawns two projectiles and empties its cooldown fill. A
		// second click during the cooldown spawns nothing more.
		Do("wait 1.1", "click Sprite SkillA Frame");
		Assert.Equal(2, Count("SkillA(Clone)"));
		Assert.Equal(0f, Obj("Sprite SkillA").GetComponent<UISprite>().fillAmount);
		Do("click Sprite SkillA Frame");
		Assert.Equal(2, Count("SkillA(Clone)"));
		Vector2 flight = Obj("SkillA(Clone)").GetComponent<Rigidbody2D>().velocity;
		// The projectile keeps the same velocity frame after frame.
		for (int frame = 0; frame < 5; frame++)
		{
			Do("wait 0.02");
			Assert.Equal(flight, Obj("SkillA(Clone)").GetComponent<Rigidbody2D>().velocity);
		}

		// "trigger" reports a trigger contact. One skill A hit leaves the monster at 5 HP.
		Do("trigger Monster(Clone) SkillA(Clone)");
		Assert.Equal(5, int.Parse(Obj("Monster(Clone)").GetComponent<MobHpBar>().HP.ToString()));

		Do("click Sprite SkillB Frame", "click Sprite SkillC Frame", "wait 0.5");
		// The three skill B projectiles are expected at x = -2, -1.5 and -1, in the order
		// SceneObjects holds them. Twelve seconds later skill B's fill is back to full.
		Assert.Equal(new[] { -2f, -1.5f, -1f }, Engine.SceneObjects.Where(go => go.name == "SkillB(Clone)").Select(go => go.transform.position.x));
		Do("wait 12");
		Assert.Equal(1f, Obj("Sprite SkillB").GetComponent<UISprite>().fillAmount);

		// Buying auto-cast for skill 3 sets MagicAuto[2] to 'A'. Five skill C projectiles appear,
		// and later casts print SKILL_C_CAST without any click.
		Do("click Sprite Stat Auto 3", "wait 1.5");
		Assert.Equal('A', Prefs.MagicAuto[2]);
		Assert.Equal(5, Count("SkillC(Clone)"));
		Assert.Contains("SKILL_C_CAST", Do("wait 6"));
	}

	[Fact]
	public void Weapons_UpgradeToNineThenTheNextOne()
	{
		PlayWith(p => p.Gold = 100000);
		// One upgrade takes weapon 1 to level 2 for 75 gold, with damage "15 A" and the next level
		// at "20 A". Gold is a BigInteger, so it is compared with ==.
		Do("click Sprite Weapon Upgrade 1");
		Assert.Equal('2', Prefs.WeaponLv[0]);
		Assert.Equal("15 A", Text("Label Weapon Dmg In Profile"));
		Assert.Equal("15 A → 20 A", Text("Label Weapon Dmg 1"));
		Assert.True(Prefs.Gold == 100000 - 75);
		Assert.Equal("Lv 2/9", Text("Label Weapon Lv 1"));

		// Seven more clicks reach level 9. Right after that, weapon 2's button is still disabled
		// and weapon 1's price shows "DONE".
		for (int lv = 2; lv < 9; lv++) Do("click Sprite Weapon Upgrade 1");
		Assert.Contains("is disabled", Do("click Sprite Weapon Upgrade 2"));
		Assert.Equal("DONE", Text("Label Weapon Price 1"));
		// After half a second weapon 2 can be bought. Its first level raises offense to "60 A" and
		// swaps the weapon sprite.
		Do("wait 0.5", "click Sprite Weapon Upgrade 2");
		Assert.Equal('1', Prefs.WeaponLv[1]);
		Assert.Equal("60 A", XXLUnit.NumberToXXL(Prefs.Offense));
		Assert.Equal("neosword_1", Obj("Weapon").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void Quests_UpgradeRunRewardAutomateAndCashier()
	{
		PlayWith(p => p.Gold = 10000);
		Assert.Equal("Lv.1", Text("Label Quest Lv Current"));
		// The quest is upgraded to level 2, then its icon starts a run. Over 2.2 s gold grows by
		// exactly 8, and five floating gold labels appear.
		Do("click Sprite Quest Upgrade 1", "click Sprite Quest Icon 1");
		Assert.Equal('2', Prefs.QuestLv[0]);
		BigInteger before = Prefs.Gold;
		Do("wait 2.2");
		Assert.True(Prefs.Gold == before + 8);
		Assert.Equal(5, Count("Label Gold Plus(Clone)"));

		Do("click Sprite Quest 2");
		// Automating quest 2 costs "1.2 B" in gold or 20 gems. Buying it with gold sets
		// QuestAuto[1] to 'A' and shows the auto label. The quest then runs on its own, earning 24
		// gold in 6.2 s.
		Assert.Equal("1.2 B", Text("Label Auto By Gold"));
		Assert.Equal("20", Text("Label Auto By Gem"));
		Do("click Sprite Quest Upgrade 2", "click Sprite AutomationInGold");
		Assert.Equal('A', Prefs.QuestAuto[1]);
		Assert.True(Shown("Label Quest Auto 2"));
		before = Prefs.Gold;
		Do("wait 6.2");
		Assert.True(Prefs.Gold == before + 24);

		// Quest 5 gets level 1 by writing '1' at index 4 of the level string. One click and 15.5 s
		// later its saved fill amount is back to 0.
		Prefs.QuestLv = RzUtil.SetCharInString(Prefs.QuestLv, 4, '1');
		Do("click Sprite Quest Icon 5", "wait 15.5");
		Assert.Equal(0f, Prefs.QuestFillAmount5);
	}

	[Fact]
	public void MagicUpgrades_WithGold_AutomationForGems()
	{
		PlayWith(p => p.Gold = 1000);
		// Upgrading magic 2 to level 1 costs 200 of the 1000 gold. The damage label is two lines,
		// current and next, joined here with " / ". The next price is "320 A".
		Do("click Sprite Stat Upgrade 2");
		Assert.Equal('1', Prefs.MagicLv[1]);
		Assert.Equal("Lv 1", Text("Label Stat Lv 2"));
		Assert.Equal("42 A / → 58 A", Text("Label Stat Dmg 2").Replace("\n", " / "));
		Assert.Equal("800 A", XXLUnit.NumberToXXL(Prefs.Gold));
		Assert.Equal("320 A", Text("Label Stat Upgrade 2"));

		// Gems are set after the scene loads, and the 0.4 s wait gives the buttons time to update.
		// Magic 1 is set to level 30 ('0'+30), and its auto-cast then costs 800 of the 1600 gems.
		// After that purchase its button is disabled.
		Prefs.Gem = 1600;
		Do("wait 0.4");
		Prefs.MagicLv = (char)('0' + 30) + "100";
		Do("click Sprite Stat Auto 1", "wait 0.4");
		Assert.Contains("is disabled", Do("click Sprite Stat Auto 1"));
		Assert.Equal(800, Prefs.Gem);
	}

	[Fact]
	public void Items_TimeItemsRunOutAndPermanentItemsLevel()
	{
		PlayWith(p => { p.Marble = 5; p.Gem = 25; p.Ring = 70; });
		// These three buys spend exactly 5 marbles, 25 gems and 70 rings. They switch on time
		// items 1 and 2 ("TTFF") and take permanent item 5 to level 1, shown as "5%" with the next
		// price at 137.
		Do("click Sprite Item 1", "click Sprite Item 2 Gem", "click Sprite Item 5");
		Assert.Equal("TTFF", Prefs.TimeIsOn);
		Assert.Equal(0, Prefs.Marble + Prefs.Gem + Prefs.Ring);
		Assert.Equal(1, Prefs.ItemOffense);
		Assert.Equal("5%", Text("Label Item Stat 1"));
		Assert.Equal("137", Text("Label Item Price 1"));

		// The label reads 29 after 30 s. By 61 s every time item is off and the label is empty.
		Do("wait 30");
		Assert.Equal("29", Text("Label Item Time 1"));
		Do("wait 31");
		Assert.Equal("FFFF", Prefs.TimeIsOn);
		Assert.Equal("", Text("Label Item Time 1"));
	}

	[Fact]
	public void Skins_UnlockAndChooseOne()
	{
		// A level 10 player with 100 rings unlocks and wears skin 1. The profile image and head
		// sprite change to skin 1, its bonus shows "+10%", and the next level costs 200.
		PlayWith(p => { p.Lv = 10; p.Ring = 100; });
		Do("click Sprite Skin Unlock 1", "click Sprite Skin 1");
		Assert.Equal('1', Prefs.SkinLv[0]);
		Assert.Equal(0, Prefs.SkinCurrentIdx);
		Assert.Equal("profile_skin1", Obj("skin Profile Img").GetComponent<UISprite>().spriteName);
		Assert.Equal("Sprite Champ 1 1", Obj("Head").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("+10%", Text("Label Skin Lv 1"));
		Assert.Equal("200", Text("Label Skin Price 1"));
	}

	[Fact]
	public void Exchange_GemTabGoldAndEveryTrade()
	{
		PlayWith(p => { p.Marble = 5; p.Ring = 100; p.Gem = 200; });
		Do("click Sprite Tab Gem");
		Assert.Equal("1.0 B", Text("Label To Gold"));
		// The four trades spend all 200 gems and 44 of the rings. They leave 1.0 B gold and 16
		// marbles, and the exchange mission counts one per trade.
		Do("click Sprite Exchange Buy 1", "click Sprite Exchange Buy 4", "click Sprite Exchange Buy 2", "click Sprite Exchange Buy 3");
		Assert.Equal("1.0 B", Text("Label Gold"));
		Assert.Equal(16, Prefs.Marble);
		Assert.Equal(56, Prefs.Ring);
		Assert.Equal(0, Prefs.Gem);
		Assert.Equal(4, Prefs.MissionExchange);
	}

	[Fact]
	public void Rebirth_PanelCountsAndTheRebornRunStartsOver()
	{
		// The weapon string holds level 9 for the first of 30 weapons.
		PlayWith(p => { p.Stage = 120; p.HuntedMonsters = 600; p.Gold = 5000; p.Gem = 50; p.WeaponLv = "9" + new string('0', 29); });
		Do("click Sprite Tab Rebirth");
		// With 600 monsters hunted, the panel shows that count and 60 reward rings on two lines.
		Assert.Equal("600\n60", Text("Label Hunted Mobs And Reward Rings"));
		// Cancel closes the panel without rebirth, and the second OK reloads ScenePlay.
		Assert.Contains("scene ScenePlay", Do("click Sprite Rebirth Cancel", "click Sprite Tab Rebirth", "click Sprite Rebirth OK"));
		// Rebirth pays the rings, resets stage, gold and weapons, and keeps gems. It also starts
		// time item 3 at "2:59" and runs the game at double speed.
		Assert.Equal(60, Prefs.Ring);
		Assert.Equal(1, Prefs.Rebirth);
		Assert.Equal(1, Prefs.Stage);
		Assert.True(Prefs.Gold == 0);
		Assert.Equal(50, Prefs.Gem);
		Assert.Equal('1', Prefs.WeaponLv[0]);
		Assert.Equal('T', Prefs.TimeIsOn[2]);
		Assert.Equal("2:59", Text("Label Item Time 3"));
		Assert.Equal(2f, Time.timeScale);
	}

	[Fact]
	public void Purchases_UnpaidHereAndThePetSaleCountsDown()
	{
		PlayWith();
		Assert.Contains("not paid", Do("click Sprite Gem 4"));
		Assert.Equal(0, Prefs.Gem);
		Do("click Sprite PetSale");
		Assert.True(Shown("Panel Pet Sale"));
		// The pet purchase is also unpaid, so no dog appears. The sale timer keeps counting and
		// reads 59:57 after two seconds.
		Do("click Sprite PetSale Purchase", "wait 2");
		Assert.False(Prefs.PetDog);
		Assert.False(Shown("Pet Dog"));
		Assert.Equal("59:57", Text("Label Pet Sale Remaining Time"));
	}

	[Fact]
	public void WatchAd_NoAdGivesAToast_ATestAdGivesMarbles()
	{
		PlayWith();
		// With no ad ready, the button only shows the no-video toast.
		Do("click Sprite WatchAd");
		Assert.Equal(RzConst.ENG_NO_VIDEO_AVAILABLE, Text("Label Toast"));

		// LoadTestAd makes the next Show finish at once. That pays 5 marbles, counts one ad
		// mission and starts the button's cooldown fill.
		UnityEngine.Advertisements.Advertisement.LoadTestAd();
		Do("click Sprite WatchAd");
		Assert.Equal(5, Prefs.Marble);
		Assert.Equal(1, Prefs.MissionWatchAds);
		Assert.Equal(RzConst.ENG_MARBLE_REWARDED, Text("Label Toast"));
		Assert.True(Obj("Sprite Watch Ad").GetComponent<UISprite>().fillAmount < 1f);
		// After 0.2 s the ad is marked available again and the button is re-enabled.
		Do("wait 0.2");
		Assert.True(Prefs.IsAdAvailable);
		Assert.True(Obj("Sprite WatchAd").GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void Back_EscapeTogglesThePanel_OkSavesAndLeaves()
	{
		PlayWith(p => p.Gold = 123);
		// Escape opens the back panel and a second Escape closes it. OK writes the save before
		// going to the lobby.
		Do("key Escape");
		Assert.True(Shown("Panel Back"));
		Do("key Escape");
		Assert.False(Shown("Panel Back"));
		Assert.Contains("scene SceneLobby", Do("key Escape", "click Sprite BackOK"));
		Assert.Contains("Gold\tstring\t123", File.ReadAllText(Path.Combine(saveFolder, "PlayerPrefs.txt")));
		// The back tab also leaves for the lobby.
		Assert.Contains("scene SceneLobby", Do("scene ScenePlay", "click Sprite Tab Back"));
	}

	[Fact]
	public void SaveAndResume_AcrossTwoRunsOfTheHost()
	{
		// Two separate host processes share one save folder. The first kills a monster, collects
		// its coin and quits. The second shows the same "4 A" of gold, so the save carried over.
		string first = RunHost("scene ScenePlay", "wait 1.1", "hit Monster(Clone) Character", "hit Monster(Clone) Character",
			"hit Monster(Clone) Character", "hit Coin(Clone) Character", "quit");
		Assert.Contains("Label Gold: \"4 A\"", first);
		string second = RunHost("scene ScenePlay", "show Label Gold", "show Label Reward Rings No");
		Assert.Contains("Label Gold: \"4 A\"", second);
		Assert.Contains("MissionKillMobs\tint\t1", File.ReadAllText(Path.Combine(saveFolder, "PlayerPrefs.txt")));
	}

	string RunHost(params string[] lines)
	{
		// The host is the test assembly's own entry point, run with dotnet and given the save
		// folder as its argument.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(Commands).Assembly.Location + "\" \"" + saveFolder + "\"")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using (Process host = Process.Start(start))
		{
			// All command lines are written at once. Closing stdin gives the host its end of
			// input.
			host.StandardInput.Write(string.Join("\n", lines) + "\n");
			host.StandardInput.Close();
			// Stdout is read to the end before WaitForExit, so a full output pipe cannot leave
			// both processes waiting on each other.
			string printed = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			return printed;
		}
	}

	[Fact]
	public void Korean_TextsInEveryScene()
	{
		Do("lang ko", "scene SceneStory");
		Assert.Equal("넘기기", Text("Label Next"));
		Do("scene SceneMission");
		Assert.Equal("미션", Text("Label Mission"));
		Assert.Equal("진행중", Text("Label Reward 1"));
		Do("scene ScenePlay");
		Assert.Equal("물고기 얼리기", Text("Label Quest Name Current"));
		Assert.Equal("돈 벌기", Text("Label Quest Tap Here 2"));
		Assert.Equal("착용하기", Text("Sprite Skin 1 Label"));
		// Rebirth at stage 1 is refused with the Korean stage toast.
		Do("click Sprite Tab Rebirth", "click Sprite Rebirth OK");
		Assert.Equal(RzConst.KOR_STAGE_NOT_ENOUGH, Text("Label Toast"));
	}

	[Fact]
	public void SoundAndMusic_FollowSceneMapAndSettings()
	{
		// Music and sound cues print as "music …" and "sound …" lines. Map index 1 plays BGM_VOLC.
		Assert.Contains("music BGM_LOBBY", Do("scene SceneLobby"));
		PlayWith(p => p.CurrentMapIdx = 1);
		Assert.Contains("music BGM_VOLC", Do("scene ScenePlay"));
		Assert.Contains("sound SKILL_A_CAST", Do("wait 0.1", "click Sprite SkillA Frame"));

		// With both settings off, loading a scene prints "music stopped" and a click makes no
		// sound line.
		Prefs.IsSoundOn = false;
		Prefs.IsBGMOn = false;
		string quiet = Do("scene SceneMission", "click Sprite Refresh");
		Assert.Contains("music stopped", quiet);
		Assert.DoesNotContain("sound", quiet);
	}

	[Fact]
	public void XXLUnit_ConvertsAddsSubtractsAndCompares()
	{
		// Values below 1000 print as plain "A". Each later letter is a further factor of 1000,
		// shown with one decimal that is cut, not rounded: 123456789 / 10^6 = 123.456 gives "123.4
		// C".
		Assert.Equal("999 A", XXLUnit.NumberToXXL(999));
		Assert.Equal("1.2 B", XXLUnit.NumberToXXL(1234));
		Assert.Equal("123.4 C", XXLUnit.NumberToXXL(123456789));
		Assert.Equal("1500", XXLUnit.XXLToNumber("1.5 B").ToString());
		Assert.Equal("2500000", XXLUnit.XXLToNumber("2.5 C").ToString());
		Assert.Equal("2.5 B", XXLUnit.XXLAdd("1.5 B", "1.0 B"));
		// Adding mixes units: 500 + 1000 = 1500, shown "1.5 B".
		Assert.Equal("1.5 B", XXLUnit.XXLAdd("500 A", "1.0 B"));
		Assert.Equal("Not Affordable", XXLUnit.XXLSub("5 A", "1.0 B"));
		// IsAffordable is true when the first amount is at least the second.
		Assert.True(XXLUnit.IsAffordable("1.0 C", "999.9 B"));
		Assert.False(XXLUnit.IsAffordable("1.0 B", "1.5 B"));

		// A culture with a comma decimal separator and a dot group separator is set for the rest
		// of the fact. "1.5 B" must still parse as 1500. The finally block restores the old
		// culture even if an assert fails.
		CultureInfo was = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		try
		{
			Assert.Equal("1500", XXLUnit.XXLToNumber("1.5 B").ToString());
			Assert.Equal("2.5 B", XXLUnit.XXLAdd("1.5 B", "1.0 B"));
		}
		finally { CultureInfo.CurrentCulture = was; }
	}

	[Fact]
	public void TestScript_LogsTheBalanceFigures()
	{
		PlayWith();
		// "add Test" attaches the Test script, which logs balance figures.
		string log = Do("add Test");
		Assert.Contains("Weapon Dmg Begin: 368.4 H", log);
		Assert.Contains("Weapon Dmg : 30", log);
		Assert.Contains("Weapon Dmg : 90", log);
	}
}
