// The host's part of Unity's scene files: builds the objects each scene's scripts expect, with their
// serialized fields wired, and registers the placeholder sprites the scripts load from Resources.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Scenes
{
	// What a scene's scripts share, by field name (or by script type): wired fields take these first.
	static Dictionary<string, object> known;

	public static void Register()
	{
		// Each builder is registered under its scene name.
		Engine.Register("SceneLobby", BuildLobby);
		Engine.Register("SceneStory", BuildStory);
		Engine.Register("SceneMission", BuildMission);
		Engine.Register("ScenePlay", BuildPlay);
		Engine.RegisterAssets("Sprite/neosword", Placeholders("neosword", 30));
		Engine.RegisterAssets("Sprite/new_mobs", Placeholders("new_mobs", 50));
		Engine.RegisterAssets("Sprite/mobs", Placeholders("mobs", 50));
	}

	static UnityEngine.Object[] Placeholders(string sheet, int count)
	{
		// Sprites are named after the sheet plus an index from 0, so "neosword" gives neosword_0
		// to neosword_29.
		return Enumerable.Range(0, count).Select(i => new Sprite { name = sheet + "_" + i }).ToArray();
	}

	//----------------------------------
	// Scenes
	//----------------------------------
	static void BuildLobby()
	{
		Transform ui = Begin();
		Add<UILabel>("Label Version", ui);
		foreach (string name in new[] { "Sprite Play", "Sprite Story", "Sprite Mission", "Sprite Setting" })
			Button<SceneLobbyButtons>(name, ui);

		Transform setting = Panel<SceneLobbyButtons>("panelSetting", ui, "Sprite Setting Close");
		foreach (string field in new[] { "togSoundOn", "togSoundOff", "togBGMOn", "togBGMOff" })
		{
			// Each toggle's object name comes from its field, so "togSoundOn" becomes "Toggle
			// Sound On". Its UIToggle is stored under the field name for Wire to hand out.
			GameObject toggle = Go(ObjectName(field), setting);
			toggle.AddComponent<SceneLobbyButtons>();
			known[field] = toggle.AddComponent<UIToggle>();
		}
		Panel<SceneLobbyButtons>("panelQuit", ui, "Sprite Quit OK", "Sprite Quit Cancel");
		Transform update = Panel<SceneLobbyButtons>("panelUpdate", ui, "Sprite Update");
		// The GameObject, not the UIButton that Button returns, is stored under this name.
		known["btnUpdateSkip"] = Button<SceneLobbyButtons>("Sprite Update Skip", update).gameObject;
		// Wiring comes last, once everything built above is in known.
		Wire(ui, Scripts(typeof(SceneLobbyUI), typeof(SceneLobbyManager)));
	}

	static void BuildStory()
	{
		Transform ui = Begin();
		// The Next label is a child of its button and is shared as lblNext.
		known["lblNext"] = Add<UILabel>("Label Next", Button<SceneStoryButtons>("Sprite Next", ui).transform);
		Add<UILabel>("Label Talk", ui);
		Wire(ui, Scripts(typeof(SceneStoryUI), typeof(SceneStoryLang)));
	}

	static void BuildMission()
	{
		Transform ui = Begin();
		Add<UILabel>("Label Ring", ui);
		Add<UISprite>("Sprite Progress", ui);
		Add<UILabel>("Label Progress", ui);
		Add<UILabel>("Label Mission", ui);
		for (int i = 1; i <= 35; i++)
		{
			Add<UILabel>("Label Mission" + i + " Title", ui);
			// Each of the 35 missions gets a title label and a reward button tagged
			// BtnGetRewarded, which holds a label tagged GetRewarded.
			Add<UILabel>("Label Reward " + i, Button<SceneMissionButtons>("Sprite Reward " + i, ui, "BtnGetRewarded").transform, "GetRewarded");
		}
		known["lblRefresh"] = Add<UILabel>("Label Refresh", Button<SceneMissionButtons>("Sprite Refresh", ui).transform);
		known["goGainEffect"] = Prefab("Gain Effect", null);
		Wire(ui, Scripts(typeof(SceneMissionUI), typeof(SceneMissionLang), typeof(SceneMissionManager)));
	}

	static void BuildPlay()
	{
		Transform ui = Begin();
		// The camera is tagged MainCamera, the tag Unity's Camera.main looks for.
		Go("Main Camera", null, "MainCamera").AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);

		// 캐릭터: 부위 렌더러와 수집기
		GameObject character = Go("Character", null, "Player");
		character.transform.position = new Vector3(-1.29f, 0.08f, 0f);
		foreach (Type part in new[] { typeof(Animator), typeof(Rigidbody2D), typeof(Character), typeof(MoneyCollector), typeof(GemCollector), typeof(RingCollector) })
			character.AddComponent(part);
		CharacterSkinLoader loader = character.AddComponent<CharacterSkinLoader>();
		// Each public SpriteRenderer field of the loader gets a child of the character. The
		// child's name upper-cases the field's first letter and drops "Renderer", so a field
		// fooRenderer gets a child Foo.
		foreach (FieldInfo field in typeof(CharacterSkinLoader).GetFields().Where(f => f.FieldType == typeof(SpriteRenderer)))
			field.SetValue(loader, Add<SpriteRenderer>(char.ToUpper(field.Name[0]) + field.Name.Substring(1).Replace("Renderer", ""), character.transform));
		Add<SpriteRenderer>("weapon");
		known["goCharacter"] = character;
		// It is stored under its type name, so any wired field of type CharacterSkinLoader
		// receives this loader through Wire's second lookup.
		known[typeof(CharacterSkinLoader).Name] = loader;

		// 프리팹
		known["goCoin"] = Prefab("Coin", "Coin", typeof(Coin), typeof(Rigidbody2D));
		known["goGem"] = Prefab("Gem", "Gem", typeof(Rigidbody2D));
		known["goRing"] = Prefab("Ring", "Ring", typeof(Rigidbody2D));
		known["goBomb"] = Prefab("Bomb", null);
		foreach (string effect in new[] { "goSmoke", "goHit", "goGainEffect", "goLevelUp", "goNewStageEffect" })
			known[effect] = Prefab(ObjectName(effect), null);
		foreach (string label in new[] { "goCritical", "goAttackDMG", "goGoldPlus", "goGemPlus", "goRingPlus" })
			known[label] = Prefab("Label " + ObjectName(label), null, typeof(UILabel), typeof(TweenPos));
		foreach (string label in new[] { "goLevelUpLabel", "goNewStageLabel" })
			known[label] = Prefab(ObjectName(label), null, typeof(UILabel), typeof(Plus1AutoHide));
		foreach (char skill in "ABCD")
			known["goSkill" + skill] = Prefab("Skill" + skill, "Skill" + skill, typeof(Skill), typeof(Rigidbody2D));
		GameObject potion = Prefab("Potion", null, typeof(Potion));
		known["goPotion"] = potion;
		GameObject monster = Prefab("Monster", "Monster", typeof(Monster), typeof(MobHpBar), typeof(Rigidbody2D), typeof(SpriteRenderer));
		// The hp bar Image is a child of the monster prefab.
		known["goHpBar"] = Add<UnityEngine.UI.Image>("HpBar", monster.transform).gameObject;
		known["goMonster"] = monster;

		// 월드
		MobSpawner spawner = Add<MobSpawner>("Mob Spawner");
		spawner.transform.position = new Vector3(1.2f, 0.08f, 0f);
		Chest chest = Add<Chest>("Chest");
		chest.transform.position = new Vector3(2f, 0.2f, 0f);
		// Its name holds a space; the hit and trigger commands reach it through Commands.Pair's
		// splitting.
		Go("Ground Boundary");
		Go("FlipLineLeft", null, "FlipLineLeft");

		// 이름으로 찾는 UI
		Add<UILabel>("Label Xp", ui);
		Add<UILabel>("Label Lv", ui);
		Add<UISprite>("Sprite Xp", ui);
		Add<UIProgressBar>("Sprite Gauge", ui);
		foreach (char skill in "ABCD")
		{
			Add<UISprite>("Sprite Skill" + skill, ui);
			Button<ScenePlayButtons>("Sprite Skill" + skill + " Frame", ui);
		}
		foreach (string tab in new[] { "Weapon", "Quest", "Stat", "Item", "Gem", "Exchange" })
			Button<ScenePlayButtons>("Sprite Tab " + tab, ui).gameObject.AddComponent<TabClick>();
		Button<ScenePlayButtons>("Sprite Tab Rebirth", ui);
		Button<ScenePlayButtons>("Sprite Tab Back", ui);

		// 패널 (처음엔 닫힘)
		Panel<ScenePlayButtons>("panelPetSale", ui, "Sprite PetSale Purchase", "Sprite PetSale Close").gameObject.SetActive(false);
		Panel<ScenePlayButtons>("panelRebirth", ui, "Sprite Rebirth OK", "Sprite Rebirth OK Double", "Sprite Rebirth Cancel").gameObject.SetActive(false);
		Panel<ScenePlayButtons>("panelTreasureCollection", ui, "Sprite TreasureCollection OK").gameObject.SetActive(false);
		Panel<ScenePlayButtons>("panelBack", ui, "Sprite BackCancel", "Sprite BackOK").gameObject.SetActive(false);
		Panel<ScenePlayButtons>("panelToast", ui).gameObject.SetActive(false);
		known["goPetDogSaleIcon"] = Button<ScenePlayButtons>("Sprite PetSale", ui).gameObject;

		// 무기, 퀘스트 (목록은 여는 버튼이 켬), 마법, 아이템, 스킨, 상점
		known["btnWeaponUpgrade"] = Buttons<ScenePlayButtons>("Sprite Weapon Upgrade {0}", 30, ui);
		GameObject questList = Go("Panel Quest List", ui);
		questList.SetActive(false);
		// The quest list starts hidden; its enabler gets the reference directly instead of through
		// Wire.
		Add<PanelQuestListEnabler>("Panel Quest", ui).panelQuestList = questList;
		Buttons<ScenePlayButtons>("Sprite Quest {0}", 27, questList.transform);
		Buttons<ScenePlayButtons>("Sprite Quest Icon {0}", 27, questList.transform);
		known["btnQuestUpgrade"] = Buttons<ScenePlayButtons>("Sprite Quest Upgrade {0}", 27, questList.transform);
		known["lblQuestTapHere"] = Labels("Label Quest Tap Here {0}", 27, questList.transform, "TapHere");
		// The AutoTag labels are shared as their GameObjects, not as UILabels.
		known["sprQuestAutoTag"] = Labels("Label Quest Auto {0}", 27, questList.transform, "AutoTag").Select(l => l.gameObject).ToArray();
		known["btnAutomationInGold"] = Button<ScenePlayButtons>("Sprite AutomationInGold", ui);
		known["btnAutomationInGem"] = Button<ScenePlayButtons>("Sprite AutomationInGem", ui);
		known["btnStatUpgrade"] = Tagged(Buttons<ScenePlayButtons>("Sprite Stat Upgrade {0}", 4, ui), "StatUpgrade");
		known["btnStatAuto"] = Tagged(Buttons<ScenePlayButtons>("Sprite Stat Auto {0}", 4, ui), "StatAuto");
		UIButton[] items = Buttons<ScenePlayButtons>("Sprite Item {0}", 8, ui);
		// Items 1, 2 and 4 get a Duration label and items 5 to 8 a Permanent label; item 3 gets
		// neither.
		Tagged(new[] { items[0], items[1], items[3] }, "Duration");
		Tagged(items.Skip(4).ToArray(), "Permanent");
		known["btnItemUpgradeOrPurchase"] = items;
		known["btnItemUpgradeInGem"] = Buttons<ScenePlayButtons>("Sprite Item {0} Gem", 4, ui);
		Tagged(Buttons<ScenePlayButtons>("Sprite Skin {0}", 8, ui), "Unlock");
		known["btnSkinUnlock"] = Buttons<ScenePlayButtons>("Sprite Skin Unlock {0}", 8, ui);
		known["goOwnedTag"] = Labels("Label Owned {0}", 8, ui, "Owned").Select(l => l.gameObject).ToArray();
		known["btnCostumeUnlock"] = Buttons<ScenePlayButtons>("Sprite Costume Buy {0}", 20, ui);
		Buttons<ScenePlayButtons>("Sprite Gem {0}", 4, ui);
		UIButton[] exchange = Buttons<ScenePlayButtons>("Sprite Exchange Buy {0}", 4, ui);
		// Only the first and fourth exchange buttons are shared.
		known["btnExchange"] = new[] { exchange[0], exchange[3] };
		known["btnWatchAd"] = Button<ScenePlayButtons>("Sprite WatchAd", ui);

		// The prefab and world components are wired before the scene scripts. The objects made for
		// their fields are then already in known when the scene scripts ask for the same names.
		Wire(ui, monster.GetComponent<MobHpBar>(), potion.GetComponent<Potion>(), spawner, chest, loader);
		Wire(ui, Scripts(typeof(ScenePlayManager), typeof(ScenePlayUI), typeof(ScenePlayControl), typeof(ScenePlayWeaponSystem),
			typeof(ScenePlayQuestSystem), typeof(ScenePlayMagicSystem), typeof(ScenePlayItemSystem), typeof(ScenePlaySkinSystem),
			typeof(ScenePlayLang), typeof(AHL), typeof(HudXp), typeof(HudMap), typeof(MobLoader)));
	}

	//----------------------------------
	// Helpers
	//----------------------------------
	static Transform Begin()
	{
		known = new Dictionary<string, object>();
		// Every scene starts from a fresh known table and a UI Root that later UI objects are
		// parented to.
		return Add<UIRoot>("UI Root").transform;
	}

	static GameObject Go(string name, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		if (tag != null) go.tag = tag;
		return go;
	}

	static T Add<T>(string name, Transform parent = null, string tag = null) where T : Component
	{
		return Go(name, parent, tag).AddComponent<T>();
	}

	// A clickable sprite: what the scene's click script (its OnClick) switches on by name.
	static UIButton Button<TClicks>(string name, Transform parent, string tag = null) where TClicks : MonoBehaviour
	{
		GameObject go = Go(name, parent, tag);
		go.AddComponent<UISprite>();
		go.AddComponent<TClicks>();
		return go.AddComponent<UIButton>();
	}

	static UIButton[] Buttons<TClicks>(string format, int count, Transform parent) where TClicks : MonoBehaviour
	{
		// Numbers start at 1 and fill the format's {0}.
		return Enumerable.Range(1, count).Select(i => Button<TClicks>(string.Format(format, i), parent)).ToArray();
	}

	static UILabel[] Labels(string format, int count, Transform parent, string tag)
	{
		return Enumerable.Range(1, count).Select(i => Add<UILabel>(string.Format(format, i), parent, tag)).ToArray();
	}

	// A tagged label on each button, for the scripts that find labels by tag.
	static UIButton[] Tagged(UIButton[] buttons, string tag)
	{
		foreach (UIButton button in buttons)
			Add<UILabel>(button.name + " Label", button.transform, tag);
		return buttons;
	}

	static Transform Panel<TClicks>(string field, Transform parent, params string[] buttons) where TClicks : MonoBehaviour
	{
		GameObject panel = Go(ObjectName(field), parent);
		foreach (string button in buttons)
			Button<TClicks>(button, panel.transform);
		// The panel is shared under its field name, such as "panelSetting", while the object
		// itself is named "Panel Setting".
		known[field] = panel;
		return panel.transform;
	}

	static GameObject Prefab(string name, string tag, params Type[] components)
	{
		GameObject go = Go(name, null, tag);
		foreach (Type component in components)
			go.AddComponent(component);
		// Each prefab is built like a scene object and then handed to Engine.MakePrefab.
		Engine.MakePrefab(go);
		return go;
	}

	static Component[] Scripts(params Type[] types)
	{
		// Each script sits alone on a new top-level object named after its type.
		return types.Select(type => Go(type.Name).AddComponent(type)).ToArray();
	}

	// Fills every null serialized field (widgets, GameObjects, renderers, materials, sprites and their arrays):
	// with what the scene shares under that field name, else with a new object named after the field.
	static void Wire(Transform parent, params Component[] scripts)
	{
		foreach (Component script in scripts)
			for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Fields already set are kept. Private fields lacking SerializeField are
					// skipped, as Unity serializes only public fields and those marked
					// SerializeField.
					if (field.GetValue(script) != null || (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)) continue;
					object value;
					if (!known.TryGetValue(field.Name, out value) && !known.TryGetValue(field.FieldType.Name, out value))
						value = Make(field.FieldType, ObjectName(field.Name), LengthOf(script, field.Name), parent);
					if (value == null) continue;
					known[field.Name] = value;
					field.SetValue(script, value);
				}
	}

	static object Make(Type type, string name, int length, Transform parent)
	{
		if (!type.IsArray) return MakeOne(type, name, parent);
		Array array = Array.CreateInstance(type.GetElementType(), length);
		for (int i = 0; i < length; i++)
			array.SetValue(MakeOne(type.GetElementType(), name + " " + (i + 1), parent), i);
		// An array whose first element could not be made, such as one of plain C# values, comes
		// back as null, so the field stays unset.
		return array.Length > 0 && array.GetValue(0) == null ? null : array;
	}

	static object MakeOne(Type type, string name, Transform parent)
	{
		if (type == typeof(GameObject)) return Go(name, parent);
		if (typeof(Component).IsAssignableFrom(type)) return Go(name, parent).AddComponent(type);
		// Types outside UnityEngine.Object, such as strings or numbers, give null.
		if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return null;
		// Other UnityEngine.Object types are created through a parameterless constructor and named
		// after the field.
		UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}

	static int LengthOf(Component script, string field)
	{
		// The checks run in order, so a name containing "Weapon" gets 30 even if it also contains
		// "Quest". Every array field of ScenePlaySkinSystem gets 8 unless an earlier check
		// matched. For example, sprChampX gives 10, but sprChampSkin gives 8.
		if (field.Contains("Weapon")) return 30;
		if (field.Contains("Quest")) return 27;
		if (field.Contains("Skin") || script is ScenePlaySkinSystem) return 8;
		if (field.StartsWith("sprChamp")) return 10;
		if (field == "lblMissionProgress") return 35;
		return 4;
	}

	// lblQuestName1 -> "Label Quest Name 1", togBGMOn -> "Toggle BGM On", goPetDog -> "Pet Dog"
	static string ObjectName(string field)
	{
		string[,] prefixes = { { "lbl", "Label" }, { "spr", "Sprite" }, { "btn", "Sprite" }, { "panel", "Panel" }, { "tog", "Toggle" }, { "go", "" } };
		// A prefix is swapped only when an upper-case letter follows it, so a field such as "goal"
		// is not treated as a "go" field.
		for (int i = 0; i < prefixes.GetLength(0); i++)
			if (field.StartsWith(prefixes[i, 0]) && char.IsUpper(field[prefixes[i, 0].Length]))
				field = prefixes[i, 1] + field.Substring(prefixes[i, 0].Length);
		// A space goes between a lower-case letter and a following capital or digit. One also goes
		// between two capitals when the second begins a lower-case word, which splits "BGMOn" into
		// "BGM On". For example, "lblMissionProgress" gives "Label Mission Progress".
		return Regex.Replace(field, "(?<=[a-z])(?=[A-Z0-9])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
	}
}
