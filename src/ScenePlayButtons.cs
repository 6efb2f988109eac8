/*
 * Turns a click on one of the play scene's UI sprites into a game action, choosing the action from
 * the clicked object's own name. Names for numbered buttons end in a 1-based number, which is read
 * back out of the name and passed on as a 0-based index. Most branches play a button sound and
 * then call one of the scene singletons: skills, quests, weapons, magic stats, items, skins,
 * costumes, the shop, rebirth and the back panel. The class holds no state between clicks beyond
 * the scratch index.
 */
using UnityEngine;

public class ScenePlayButtons : MonoBehaviour {
	/// <summary>
	/// Scratch index parsed from the clicked object's name; every branch that reads it sets it
	/// first, so nothing carries over from one click to the next.
	/// </summary>
	int idx;
	/// <summary>
	/// Runs when this object receives a click, so one script can sit on many sprites and still
	/// behave differently on each.
	/// </summary>
	void OnClick() {
		string spriteName = this.gameObject.name;
		// Dispatch depends on the exact GameObject name, spaces and case included. A renamed
		// object, or any name not listed, falls through every case and the click does nothing.
		switch(spriteName) {
		#region skill
		case "Sprite SkillA Frame":
			// Skill frames only pass a letter on; SkillCast ignores the press while that skill is
			// still cooling down.
			Singleton<ScenePlayControl>.Instance.SkillCast("A");
			break;
		case "Sprite SkillB Frame":
			Singleton<ScenePlayControl>.Instance.SkillCast("B");
			break;
		case "Sprite SkillC Frame":
			Singleton<ScenePlayControl>.Instance.SkillCast("C");
			break;
		case "Sprite SkillD Frame":
			Singleton<ScenePlayControl>.Instance.SkillCast("D");
			break;
		#endregion
		#region Pet Sale
		case "Sprite PetSale":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON5);
			Singleton<ScenePlayUI>.Instance.TogglePanelPetSale(true);
			break;
		case "Sprite PetSale Purchase":
			// Plays no sound, unlike its neighbours, and closes the sale panel right after
			// starting the purchase.
			Singleton<SoomlaManager>.Instance.BuyPetDog();
			Singleton<ScenePlayUI>.Instance.TogglePanelPetSale(false);
			break;
		case "Sprite PetSale Close":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
			Singleton<ScenePlayUI>.Instance.TogglePanelPetSale(false);
			break;
		#endregion
		#region Panel Treasure Collection
		case "Sprite TreasureCollection OK":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
			Singleton<ScenePlayUI>.Instance.TogglePanelTreasureCollection(false);
			break;
		#endregion
		#region Panel Back
		case "Sprite BackCancel":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
			Singleton<ScenePlayUI>.Instance.TogglePanelBack(false);
			break;
		case "Sprite BackOK":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
			// Prefs are saved before the lobby loads, so progress made in this scene is written
			// out before the scene is left.
			Singleton<RzPlayerPrefs>.Instance.SavePrefs();
			Singleton<SceneManager>.Instance.LoadSceneLobby();
			break;
		#endregion
		#region Weapon Upgrade
		case "Sprite Weapon Upgrade 1":
		case "Sprite Weapon Upgrade 2":
		case "Sprite Weapon Upgrade 3":
		case "Sprite Weapon Upgrade 4":
		case "Sprite Weapon Upgrade 5":
		case "Sprite Weapon Upgrade 6":
		case "Sprite Weapon Upgrade 7":
		case "Sprite Weapon Upgrade 8":
		case "Sprite Weapon Upgrade 9":
		case "Sprite Weapon Upgrade 10":
		case "Sprite Weapon Upgrade 11":
		case "Sprite Weapon Upgrade 12":
		case "Sprite Weapon Upgrade 13":
		case "Sprite Weapon Upgrade 14":
		case "Sprite Weapon Upgrade 15":
		case "Sprite Weapon Upgrade 16":
		case "Sprite Weapon Upgrade 17":
		case "Sprite Weapon Upgrade 18":
		case "Sprite Weapon Upgrade 19":
		case "Sprite Weapon Upgrade 20":
		case "Sprite Weapon Upgrade 21":
		case "Sprite Weapon Upgrade 22":
		case "Sprite Weapon Upgrade 23":
		case "Sprite Weapon Upgrade 24":
		case "Sprite Weapon Upgrade 25":
		case "Sprite Weapon Upgrade 26":
		case "Sprite Weapon Upgrade 27":
		case "Sprite Weapon Upgrade 28":
		case "Sprite Weapon Upgrade 29":
		case "Sprite Weapon Upgrade 30":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
			// The name splits on spaces into four parts and the number is at index 3. For example,
			// "Sprite Weapon Upgrade 12" gives 12, and UpgradeInGold receives 11.
			idx = int.Parse(spriteName.Split(' ')[3]);
			Singleton<ScenePlayWeaponSystem>.Instance.UpgradeInGold(idx-1);
			break;
		#endregion
		#region Quest
		case "Sprite Tab Quest":
			// The quest tab always selects quest index 0.
			Singleton<ScenePlayQuestSystem>.Instance.CurrentQuestCashier(0);
			break;

		case "Sprite Quest 1":
		case "Sprite Quest 2":
		case "Sprite Quest 3":
		case "Sprite Quest 4":
		case "Sprite Quest 5":
		case "Sprite Quest 6":
		case "Sprite Quest 7":
		case "Sprite Quest 8":
		case "Sprite Quest 9":
		case "Sprite Quest 10":
		case "Sprite Quest 11":
		case "Sprite Quest 12":
		case "Sprite Quest 13":
		case "Sprite Quest 14":
		case "Sprite Quest 15":
		case "Sprite Quest 16":
		case "Sprite Quest 17":
		case "Sprite Quest 18":
		case "Sprite Quest 19":
		case "Sprite Quest 20":
		case "Sprite Quest 21":
		case "Sprite Quest 22":
		case "Sprite Quest 23":
		case "Sprite Quest 24":
		case "Sprite Quest 25":
		case "Sprite Quest 26":
		case "Sprite Quest 27":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			// Here the number is the third word. For example, "Sprite Quest 5" gives 5, and quest
			// index 4 becomes current.
			idx = int.Parse(spriteName.Split(' ')[2]);
			Singleton<ScenePlayQuestSystem>.Instance.CurrentQuestCashier(idx-1);
			break;
		case "Sprite Quest Icon 1":
		case "Sprite Quest Icon 2":
		case "Sprite Quest Icon 3":
		case "Sprite Quest Icon 4":
		case "Sprite Quest Icon 5":
		case "Sprite Quest Icon 6":
		case "Sprite Quest Icon 7":
		case "Sprite Quest Icon 8":
		case "Sprite Quest Icon 9":
		case "Sprite Quest Icon 10":
		case "Sprite Quest Icon 11":
		case "Sprite Quest Icon 12":
		case "Sprite Quest Icon 13":
		case "Sprite Quest Icon 14":
		case "Sprite Quest Icon 15":
		case "Sprite Quest Icon 16":
		case "Sprite Quest Icon 17":
		case "Sprite Quest Icon 18":
		case "Sprite Quest Icon 19":
		case "Sprite Quest Icon 20":
		case "Sprite Quest Icon 21":
		case "Sprite Quest Icon 22":
		case "Sprite Quest Icon 23":
		case "Sprite Quest Icon 24":
		case "Sprite Quest Icon 25":
		case "Sprite Quest Icon 26":
		case "Sprite Quest Icon 27":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
			// "Sprite Quest Icon 3" gives 3 from index 3. QuestTapHere runs first, then index 2 is
			// also made the current quest.
			idx = int.Parse(spriteName.Split(' ')[3]);
			Singleton<ScenePlayQuestSystem>.Instance.QuestTapHere(idx-1);
			Singleton<ScenePlayQuestSystem>.Instance.CurrentQuestCashier(idx-1);
			break;
		case "Sprite Quest Upgrade 1":
		case "Sprite Quest Upgrade 2":
		case "Sprite Quest Upgrade 3":
		case "Sprite Quest Upgrade 4":
		case "Sprite Quest Upgrade 5":
		case "Sprite Quest Upgrade 6":
		case "Sprite Quest Upgrade 7":
		case "Sprite Quest Upgrade 8":
		case "Sprite Quest Upgrade 9":
		case "Sprite Quest Upgrade 10":
		case "Sprite Quest Upgrade 11":
		case "Sprite Quest Upgrade 12":
		case "Sprite Quest Upgrade 13":
		case "Sprite Quest Upgrade 14":
		case "Sprite Quest Upgrade 15":
		case "Sprite Quest Upgrade 16":
		case "Sprite Quest Upgrade 17":
		case "Sprite Quest Upgrade 18":
		case "Sprite Quest Upgrade 19":
		case "Sprite Quest Upgrade 20":
		case "Sprite Quest Upgrade 21":
		case "Sprite Quest Upgrade 22":
		case "Sprite Quest Upgrade 23":
		case "Sprite Quest Upgrade 24":
		case "Sprite Quest Upgrade 25":
		case "Sprite Quest Upgrade 26":
		case "Sprite Quest Upgrade 27":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
			// The upgrade is applied before the quest is made current, so the current-quest call
			// sees the upgraded state.
			idx = int.Parse(spriteName.Split(' ')[3]);
			Singleton<ScenePlayQuestSystem>.Instance.UpgradeInGoldNew(idx-1);
			Singleton<ScenePlayQuestSystem>.Instance.CurrentQuestCashier(idx-1);
			break;
		case "Sprite AutomationInGold":
			// The two automation buttons play no sound and pass no index.
			Singleton<ScenePlayQuestSystem>.Instance.AutomationInGold();
			break;
		case "Sprite AutomationInGem":
			Singleton<ScenePlayQuestSystem>.Instance.AutomationInGem();
			break;
		#endregion
		#region Magic
		case "Sprite Stat Upgrade 1":
		case "Sprite Stat Upgrade 2":
		case "Sprite Stat Upgrade 3":
		case "Sprite Stat Upgrade 4":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			// "Sprite Stat Upgrade 4" gives stat index 3; magic stats run from index 0 to 3.
			idx = int.Parse(spriteName.Split(' ')[3]);
			Singleton<ScenePlayMagicSystem>.Instance.UpgradeInGold(idx-1);
			break;
		case "Sprite Stat Auto 1":
		case "Sprite Stat Auto 2":
		case "Sprite Stat Auto 3":
		case "Sprite Stat Auto 4":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			idx = int.Parse(spriteName.Split(' ')[3]);
			// This uses the same index scheme as the stat upgrade buttons but calls the gem
			// automation for that stat.
			Singleton<ScenePlayMagicSystem>.Instance.AutomationInGem(idx-1);
			break;
		#endregion
		#region Item
		case "Sprite Item 1":
		case "Sprite Item 2":
		case "Sprite Item 3":
		case "Sprite Item 4":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			// Both the plain and the "Gem" item names carry the number as the third word. "Sprite
			// Item 2 Gem" splits into four parts, and index 2 still gives 2.
			idx = int.Parse(spriteName.Split(' ')[2]);
			Singleton<ScenePlayItemSystem>.Instance.PurchaseTimeItem(idx-1);
			break;
		case "Sprite Item 1 Gem":
		case "Sprite Item 2 Gem":
		case "Sprite Item 3 Gem":
		case "Sprite Item 4 Gem":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			idx = int.Parse(spriteName.Split(' ')[2]);
			Singleton<ScenePlayItemSystem>.Instance.PurchaseTimeItemInGem(idx-1);
			break;
		case "Sprite Item 5":
		case "Sprite Item 6":
		case "Sprite Item 7":
		case "Sprite Item 8":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			idx = int.Parse(spriteName.Split(' ')[2]);
			// Items 5 to 8 map to permanent item indices 0 to 3. For example, "Sprite Item 7"
			// gives 7 - 1 - 4 = 2.
			Singleton<ScenePlayItemSystem>.Instance.PurchasePermanentItem(idx-1-4);
			break;
		#endregion
		#region Shop
		#region Gem
		case "Sprite Tab Gem":
			// The tab only switches the shop view; no sound is played here.
			Singleton<ScenePlayUI>.Instance.GemTabSelected();
			break;
		case "Sprite Gem 1":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			// Each gem slot maps to its own fixed purchase call, with no index parsed.
			Singleton<SoomlaManager>.Instance.BuyStarterPack();
			break;
		case "Sprite Gem 2":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			Singleton<SoomlaManager>.Instance.BuyGemRingPack();
			break;
		case "Sprite Gem 3":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			Singleton<SoomlaManager>.Instance.BuyGemMarblePack();
			break;
		case "Sprite Gem 4":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			Singleton<SoomlaManager>.Instance.BuySuperVip();
			break;
		#endregion
		#region Exchange
		case "Sprite Exchange Buy 1":
			// Each exchange button calls its own ScenePlayUI conversion directly, with no sound
			// played here.
			Singleton<ScenePlayUI>.Instance.ExchangeMarbleToGold();
			break;
		case "Sprite Exchange Buy 2":
			Singleton<ScenePlayUI>.Instance.ExchangeGemToMarble();
			break;
		case "Sprite Exchange Buy 3":
			Singleton<ScenePlayUI>.Instance.ExchangeGemToRing();
			break;
		case "Sprite Exchange Buy 4":
			Singleton<ScenePlayUI>.Instance.ExchangeRingToMarble();
			break;
		#endregion
		#region Trial
		case "Sprite Tab Back":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
			// Does the same as "Sprite BackOK", saving prefs before the lobby loads, but without
			// going through the back panel.
			Singleton<RzPlayerPrefs>.Instance.SavePrefs();
			Singleton<SceneManager>.Instance.LoadSceneLobby();
			break;
		#endregion
		#endregion
		#region character evolution  => stadium of conquerors	
		case "Sprite Skin 1":
		case "Sprite Skin 2":
		case "Sprite Skin 3":
		case "Sprite Skin 4":
		case "Sprite Skin 5":
		case "Sprite Skin 6":
		case "Sprite Skin 7":
		case "Sprite Skin 8":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			// "Sprite Skin 6" gives skin index 5, which becomes the current skin.
			idx = int.Parse(spriteName.Split(' ')[2]);
			Singleton<ScenePlaySkinSystem>.Instance.CurrentSkin(idx-1);
			break;
		case "Sprite Skin Unlock 1":
		case "Sprite Skin Unlock 2":
		case "Sprite Skin Unlock 3":
		case "Sprite Skin Unlock 4":
		case "Sprite Skin Unlock 5":
		case "Sprite Skin Unlock 6":
		case "Sprite Skin Unlock 7":
		case "Sprite Skin Unlock 8":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
			// Unlock names have an extra word, so the number is at index 3. "Sprite Skin Unlock 8"
			// gives 7.
			idx = int.Parse(spriteName.Split(' ')[3]);
			Singleton<ScenePlaySkinSystem>.Instance.SkinUnlock(idx-1);
			break;
		case "Sprite Costume Buy 1":
		case "Sprite Costume Buy 2":
		case "Sprite Costume Buy 3":
		case "Sprite Costume Buy 4":
		case "Sprite Costume Buy 5":
		case "Sprite Costume Buy 6":
		case "Sprite Costume Buy 7":
		case "Sprite Costume Buy 8":
		case "Sprite Costume Buy 9":
		case "Sprite Costume Buy 10":
		case "Sprite Costume Buy 11":
		case "Sprite Costume Buy 12":
		case "Sprite Costume Buy 13":
		case "Sprite Costume Buy 14":
		case "Sprite Costume Buy 15":
		case "Sprite Costume Buy 16":
		case "Sprite Costume Buy 17":
		case "Sprite Costume Buy 18":
		case "Sprite Costume Buy 19":
		case "Sprite Costume Buy 20":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
			// Costumes run from 1 to 20 by name, giving indices 0 to 19, and are handled by
			// ScenePlayUI rather than the skin system.
			idx = int.Parse(spriteName.Split(' ')[3]);
			Singleton<ScenePlayUI>.Instance.CostumeUnlock(idx-1);
			break;
		#endregion
		#region Side Quest
		#region Rebirth
		case "Sprite Tab Rebirth":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
			// Opening the rebirth panel starts nothing by itself; the OK buttons below do the
			// checks.
			Singleton<ScenePlayUI>.Instance.TogglePanelRebirth(true);
			break;
		case "Sprite Rebirth OK":
			// Normal rebirth needs only the stage requirement. On either outcome the panel closes;
			// on failure a toast shows the stage text in both languages.
			if (Singleton<RzPlayerPrefs>.Instance.Stage >= RzConst.REBIRTH_STAGE_REQUIREMENT) {
				Singleton<ScenePlayUI>.Instance.TogglePanelRebirth(false);
				Singleton<ScenePlayUI>.Instance.DoRebirth(false);
			}
			else {
				Singleton<ScenePlayUI>.Instance.TogglePanelToast(true, RzConst.KOR_STAGE_NOT_ENOUGH, RzConst.ENG_STAGE_NOT_ENOUGH);
				Singleton<ScenePlayUI>.Instance.TogglePanelRebirth(false);
			}
			break;
		case "Sprite Rebirth OK Double":
			if (Singleton<RzPlayerPrefs>.Instance.Stage >= RzConst.REBIRTH_STAGE_REQUIREMENT) {
				// The stage is checked before the gem balance, so a player short on both sees only
				// the stage message. A balance of exactly 700 passes; 699 gets the not-enough-gem
				// toast.
				if (Singleton<RzPlayerPrefs>.Instance.Gem >= 700) {
					// Gems are deducted before DoRebirth(true) runs, and only after both checks
					// have passed.
					Singleton<ScenePlayUI>.Instance.AddGem(-700);
					Singleton<ScenePlayUI>.Instance.TogglePanelRebirth(false);
					Singleton<ScenePlayUI>.Instance.DoRebirth(true);
				}
				else {
					Singleton<ScenePlayUI>.Instance.TogglePanelToast(true, RzConst.KOR_NOT_ENOUGH_GEM, RzConst.ENG_NOT_ENOUGH_GEM);
					Singleton<ScenePlayUI>.Instance.TogglePanelRebirth(false);
				}
			}
			else {
				Singleton<ScenePlayUI>.Instance.TogglePanelToast(true, RzConst.KOR_STAGE_NOT_ENOUGH, RzConst.ENG_STAGE_NOT_ENOUGH);
				Singleton<ScenePlayUI>.Instance.TogglePanelRebirth(false);
			}
			break;
		case "Sprite Rebirth Cancel":
			// Cancel closes the panel silently, with no sound and no state change.
			Singleton<ScenePlayUI>.Instance.TogglePanelRebirth(false);
			break;
		#endregion
		case "Sprite WatchAd":
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
			// Only plays a sound and asks UnityAdz to show an ad; this handler grants no reward.
			Singleton<UnityAdz>.Instance.ShowUnityAdz();
			break;
		#endregion		
		}
	}
}
