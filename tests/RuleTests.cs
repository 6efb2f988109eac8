// The rules, branches and error paths the jobs rest on.
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// These facts run through the same Play base as the job tests, so each has a fresh save and is
/// failed by any script error.
/// </summary>
public class RuleTests : Play
{
	[Fact]
	public void ShortOfCurrency_TheButtonIsDisabledOrAToastSays_NothingIsSpent()
	{
		PlayWith(p => { p.Stage = 100; p.Gem = 50; p.Ring = 99; p.Marble = 4; });
		// The player has 0 gold, 50 gems, 99 rings and 4 marbles. Each of these seven buttons
		// prints "is disabled", and splitting the output on that phrase counts them.
		string clicks = Do("click Sprite Weapon Upgrade 1", "click Sprite Quest Upgrade 1", "click Sprite Exchange Buy 1",
			"click Sprite Exchange Buy 4", "click Sprite Item 1", "click Sprite Stat Auto 1", "click Sprite AutomationInGold");
		Assert.Equal(7, clicks.Split("is disabled").Length - 1);

		Do("click Sprite Exchange Buy 2");
		Assert.Equal(RzConst.ENG_NOT_ENOUGH_GEM, Text("Label Toast"));
		// Double rebirth with 50 gems shows the gem toast.
		Do("click Sprite Tab Rebirth", "click Sprite Rebirth OK Double");
		Assert.Equal(RzConst.ENG_NOT_ENOUGH_GEM, Text("Label Toast"));
		// Calling the methods directly gets past the disabled buttons, and each answers with its
		// shortage toast.
		ScenePlayUI.Instance.ExchangeMarbleToGold();
		Assert.Equal(RzConst.ENG_NOT_ENOUGH_MARBLE, Text("Label Toast"));
		ScenePlayWeaponSystem.Instance.UpgradeInGold(0);
		Assert.Equal(RzConst.ENG_NOT_ENOUGH_GOLD, Text("Label Toast"));

		// Nothing was spent, no rebirth happened and weapon 1 stayed at level 1.
		Assert.Equal(new[] { 50, 99, 4, 0 }, new[] { Prefs.Gem, Prefs.Ring, Prefs.Marble, Prefs.Rebirth });
		Assert.Equal('1', Prefs.WeaponLv[0]);
	}

	[Fact]
	public void LevelCaps_Weapon9Quest70Magic30Skin9()
	{
		PlayWith(p =>
		{
			p.Gold = 1000000000;
			p.Ring = 100000;
			p.Lv = 100;
			p.WeaponLv = "9" + new string('0', 29);
			// A level is stored as '0' plus the level, so quest level 70 is the character 'v'.
			// Magic level 30 is 'N'.
			p.QuestLv = (char)('0' + 70) + new string('0', 26);
			p.MagicLv = (char)('0' + 30) + "000";
			p.SkinLv = "90000000";
		});
		// At each cap the button is disabled. The direct calls after it change neither the level
		// nor the gold and rings.
		Assert.Contains("is disabled", Do("click Sprite Weapon Upgrade 1"));
		Assert.Contains("is disabled", Do("click Sprite Quest Upgrade 1"));
		Assert.Contains("is disabled", Do("click Sprite Stat Upgrade 1"));
		Assert.Contains("is disabled", Do("click Sprite Skin Unlock 1"));
		ScenePlayWeaponSystem.Instance.UpgradeInGold(0);
		ScenePlayQuestSystem.Instance.UpgradeInGoldNew(0);
		ScenePlayMagicSystem.Instance.UpgradeInGold(0);
		ScenePlaySkinSystem.Instance.SkinUnlock(0);

		Assert.Equal("DONE", Text("Label Weapon Price 1"));
		// The quest price keeps a trailing space after "DONE".
		Assert.Equal("DONE ", Text("Label Quest Upgrade Price 1"));
		Assert.Equal(new[] { '9', 'v', 'N', '9' }, new[] { Prefs.WeaponLv[0], Prefs.QuestLv[0], Prefs.MagicLv[0], Prefs.SkinLv[0] });
		Assert.True(Prefs.Gold == 1000000000);
		Assert.Equal(100000, Prefs.Ring);
	}

	[Fact]
	public void Skins_NeedTheLevelAndThePreviousSkin()
	{
		PlayWith(p => { p.Lv = 20; p.Marble = 30; });
		// Skin 2 needs skin 1 unlocked and player level 20 or more. After each change the 0.4 s
		// wait lets its button update.
		Assert.False(Obj("Sprite Skin Unlock 2").GetComponent<UIButton>().isEnabled);
		Prefs.SkinLv = "10000000";
		Do("wait 0.4");
		Assert.True(Obj("Sprite Skin Unlock 2").GetComponent<UIButton>().isEnabled);
		Prefs.Lv = 19;
		Do("wait 0.4");
		Assert.False(Obj("Sprite Skin Unlock 2").GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void Missions_NotDoneReadyAndTaken()
	{
		// A mission level of '2' means the reward was already taken: "Achieved" with the button
		// disabled. 300 kills make mission 2's 250 ready. Mission 3 is "Not Done".
		Prefs.MissionLv = "2" + new string('0', 34);
		Prefs.MissionKillMobs = 300;
		Do("scene SceneMission");
		Assert.Equal("Achieved", Text("Label Reward 1"));
		Assert.False(Obj("Sprite Reward 1").GetComponent<UIButton>().isEnabled);
		Assert.True(Obj("Sprite Reward 2").GetComponent<UIButton>().isEnabled);
		Assert.Equal("Not Done", Text("Label Reward 3"));

		// SendMessage gets past the disabled button, yet mission 3 stays '0' and pays no rings.
		// Taking mission 2 raises it to '2' and pays 20 rings.
		Obj("Sprite Reward 3").SendMessage("OnClick");
		Assert.Equal("210", Prefs.MissionLv.Substring(0, 3));
		Assert.Equal(0, Prefs.Ring);
		Do("click Sprite Reward 2");
		Assert.Equal("220", Prefs.MissionLv.Substring(0, 3));
		Assert.Equal(20, Prefs.Ring);
	}

	[Fact]
	public void Rebirth_DoubleCosts700Gems_KeepsWhatGemsRingsAndMarblesBought()
	{
		PlayWith(p =>
		{
			p.Stage = 100;
			p.HuntedMonsters = 100;
			p.Gem = 800;
			p.Marble = 9;
			p.SkinLv = "10000000";
			p.ItemLv = "2000";
			p.MagicAuto = "A000";
			p.MagicLv = "5000";
			p.QuestAuto = "A" + new string('0', 26);
			p.CurrentMapIdx = 2;
			p.MissionLv = "1" + new string('0', 34);
			p.TreasureLv = "1" + new string('0', 49);
		});
		// Double rebirth takes 700 of the 800 gems and pays 20 rings. Marbles, skins, items, magic
		// auto-cast, missions and treasures stay. Magic levels, quest automation, the map and the
		// hunt count reset, and RebirthJust is set.
		Do("click Sprite Tab Rebirth", "click Sprite Rebirth OK Double");
		Assert.Equal(new[] { 100, 20, 9, 1 }, new[] { Prefs.Gem, Prefs.Ring, Prefs.Marble, Prefs.Rebirth });
		Assert.Equal("10000000 2000 A000 1", string.Join(" ", Prefs.SkinLv, Prefs.ItemLv, Prefs.MagicAuto, Prefs.MissionLv[0]));
		Assert.Equal('1', Prefs.TreasureLv[0]);
		Assert.Equal("0000 0 0 0", string.Join(" ", Prefs.MagicLv, Prefs.QuestAuto[0], Prefs.CurrentMapIdx, Prefs.HuntedMonsters));
		Assert.True(Prefs.RebirthJust);
	}

	[Fact]
	public void Billing_UnpaidChangesNothing_APaidPurchaseGivesItsGoodsOnce()
	{
		PlayWith();
		// PayNextPurchaseForTest pays one purchase only. The first click buys the pack, giving 500
		// gems, 300 rings and one purchase-mission count. The repeat click is not paid.
		StoreInventory.PayNextPurchaseForTest();
		Do("click Sprite Gem 2");
		Assert.Contains("not paid", Do("click Sprite Gem 2"));
		Assert.Equal(new[] { 500, 300, 1 }, new[] { Prefs.Gem, Prefs.Ring, Prefs.MissionBuyItems });

		StoreInventory.PayNextPurchaseForTest();
		// A paid pet shows the dog and hides the sale button. It also sets XP per mob to 1.3 / 5,
		// checked to four places.
		Do("click Sprite PetSale", "click Sprite PetSale Purchase");
		Assert.True(Prefs.PetDog);
		Assert.True(Shown("Pet Dog"));
		Assert.False(Shown("Sprite PetSale"));
		Assert.Equal(1.3f / 5f, Balance.Instance.GetXpPerMob(), 4);
	}

	[Fact]
	public void TimeItems_TripleQuestGold_TenfoldHitsAndMagic_DoubleSpeed()
	{
		// All four time items on: the game runs at double speed and quest 1 yields 12 gold. One
		// hit shows "100 A" against 10 A without items. A skill A hit kills a second monster.
		PlayWith(p => p.TimeIsOn = "TTTT");
		Assert.Equal(2f, Time.timeScale);
		Do("click Sprite Quest Icon 1", "wait 2.2");
		Assert.True(Prefs.Gold == 12);

		Do("hit Monster(Clone) Character");
		Assert.Equal("100 A", Obj("Label Attack DMG(Clone)").GetComponent<UILabel>().text);
		Do("click Sprite SkillA Frame", "trigger Monster(Clone) SkillA(Clone)");
		Assert.Equal(2, Prefs.HuntedMonsters);
	}

	[Fact]
	public void Hits_AddTheItemBonusAndCriticals()
	{
		// Item offense level 2 leaves 14 HP after one hit, against 15 without the item. With
		// critical rate and damage raised, the next hit spawns a critical label and kills.
		PlayWith(p => p.ItemOffense = 2);
		Do("wait 1.1", "hit Monster(Clone) Character");
		Assert.Equal(14, int.Parse(Obj("Monster(Clone)").GetComponent<MobHpBar>().HP.ToString()));
		Prefs.ItemCriticalRate = 34;
		Prefs.ItemCriticalDmg = 10;
		Assert.Contains("+ Label Critical(Clone)", Do("hit Monster(Clone) Character"));
		Assert.Equal(1, Prefs.HuntedMonsters);
	}

	[Fact]
	public void StageFifty_ChangesMapAndMusic_EveryTwentyFifthOpensATreasure()
	{
		// One million offense kills each monster in one hit. Clearing stage 49 reaches 50, which
		// switches to map 1 with its music and background shader. It also opens a treasure and
		// gives 3 to 8 gems, and the panel closes within 3 s.
		PlayWith(p => { p.Stage = 49; p.Offense = 1000000; });
		Do("wait 5");
		string wave = Do("hit Monster(Clone) Character", "hit Monster(Clone) Character", "hit Monster(Clone) Character",
			"hit Monster(Clone) Character", "hit Monster(Clone) Character", "wait 0.6");
		Assert.Equal(50, Prefs.MaxStage);
		Assert.Equal(1, Prefs.CurrentMapIdx);
		Assert.Contains("music BGM_VOLC", wave);
		Assert.Equal("shader Bg Back 2", Obj("mesh Bg Back").GetComponent<MeshRenderer>().material.name);
		Assert.True(Shown("Panel Treasure Collection"));
		Assert.Equal(1, Prefs.Treasure);
		Assert.InRange(Prefs.Gem, 3, 8);
		Do("wait 3");
		Assert.False(Shown("Panel Treasure Collection"));
	}

	[Fact]
	public void Resume_TheFirstMobKeepsItsSavedHealth()
	{
		// The first monster of the resumed run starts with the saved 7 HP.
		PlayWith(p => p.MobHp2 = 7);
		Do("wait 1.1");
		Assert.Equal("7", Obj("Monster(Clone)").GetComponent<MobHpBar>().HP.ToString());
	}

	[Fact]
	public void Balance_SkinDiscountsAndBonuses()
	{
		// Each character is one skin's level, so skins 3 to 8 hold 2, 1, 5, 0, 3 and 0. With 100
		// monsters hunted, the four balance figures must come out as shown.
		Prefs.SkinLv = "00215030";
		Prefs.HuntedMonsters = 100;
		Assert.Equal("17", Balance.Instance.GetQuestPriceForUpgrade(0).ToString());
		Assert.Equal("67", Balance.Instance.GetWeaponPrice(0).ToString());
		Assert.Equal("15", Balance.Instance.GetReBirthRing());
		Assert.Equal("17", Balance.Instance.GetMobHp().ToString());
	}

	[Fact]
	public void XXLUnit_UnitBoundaries()
	{
		Assert.Equal("1.0 B", XXLUnit.NumberToXXL(1000));
		// Cutting to one decimal keeps 999999 at "999.9 B" until exactly 10^6 gives "1.0 C". N is
		// 10^39, so 1.234·10^41 shows as "123.4 N".
		Assert.Equal("999.9 B", XXLUnit.NumberToXXL(999999));
		Assert.Equal("1.0 C", XXLUnit.NumberToXXL(1000000));
		Assert.Equal("123.4 N", XXLUnit.NumberToXXL(new BigInteger("1234" + new string('0', 38), 10)));
		Assert.Equal("0", XXLUnit.XXLToNumber("0 A").ToString());
		// 5 is too small to change "1.0 D". 999 + 1 carries to "1.0 B", and 1000000 − 500000 gives
		// "0.5 C".
		Assert.Equal("1.0 D", XXLUnit.XXLAdd("1.0 D", "5 A"));
		Assert.Equal("1.0 B", XXLUnit.XXLAdd("999 A", "1 A"));
		Assert.Equal("1.5 B", XXLUnit.XXLSub("2.5 B", "1.0 B"));
		Assert.Equal("0.5 C", XXLUnit.XXLSub("1.0 C", "500 B"));
		// Equal amounts count as affordable.
		Assert.True(XXLUnit.IsAffordable("1.5 B", "1.5 B"));
	}
}
