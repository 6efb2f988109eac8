/*
 * Shows and upgrades the weapon ladder on the play screen. WeaponLv holds one level character per
 * weapon, 0 to 9; UpdateWeaponStatus builds all labels from it at Start, UpgradeInGold spends gold
 * to raise one weapon, and CheckWeaponUpgrade polls every 0.3 s to grey out locked weapons and
 * enable only affordable upgrades. Weapons unlock in order: any weapon after the first can be
 * upgraded only once the previous one is at level 9.
 */
using UnityEngine;

public class ScenePlayWeaponSystem : Singleton<ScenePlayWeaponSystem>{

	public int IsPlayFreshCountForMobHp = 0;
	public bool IsPlayFreshForMobHp = true;

	public UILabel[] lblWeaponLv, lblWeaponPrice, lblWeaponDmg;
	public UIButton[] btnWeaponUpgrade;
	public UISprite[] sprWeaponSprite, sprWeaponLvProg;
	public UISprite[] sprWeaponLock;

	[SerializeField] UILabel lblWeaponDmgInProfile;

	/// <summary>
	/// Full colour for weapons above level 0, grey for level 0.
	/// </summary>
	Color cEnabled  = new Color( 1f, 1f, 1f);
	Color cDisabled = new Color (0.4f, 0.4f, 0.4f);

	int currentWeaponIdx = 0;



	public void UpdateWeaponStatus(){

		for (int i = 0; i < lblWeaponLv.Length; i++) {
			int lv = RzUtil.ParseInt (RzPlayerPrefs.Instance.WeaponLv [i]);

			// Bar fill is the level over 9, e.g. level 3 gives 0.333.
			sprWeaponLvProg [i].fillAmount = lv / 9f;
			lblWeaponLv [i].text = string.Format ("Lv {0}/9", lv);

			if (lv > 0) {
				// Ends as the last weapon whose level is above zero.
				currentWeaponIdx = i;
			}
		}
			

		for (int i = 0; i < lblWeaponPrice.Length; i++) {
			int lv = RzUtil.ParseInt (RzPlayerPrefs.Instance.WeaponLv [i]);

			if (lv >= 9) {
				if (Application.systemLanguage == SystemLanguage.Korean) {
					lblWeaponPrice [i].text = "마스터";
				} else {
					lblWeaponPrice [i].text = "DONE";
				}

			} else {
				lblWeaponPrice [i].text = XXLUnit.NumberToXXL(Balance.Instance.GetWeaponPrice (i));
			}
		}
			
		// Dmg
		for (int i = 0; i < lblWeaponDmg.Length; i++) {
			int lv = RzUtil.ParseInt (RzPlayerPrefs.Instance.WeaponLv [i]);

			// Level 0 shows only the next level's damage, levels 1 to 8 show current → next, level
			// 9 only the current damage.
			if (lv == 0) {
				lblWeaponDmg [i].text = string.Format("{0}", XXLUnit.NumberToXXL(Balance.Instance.GetWeaponDmgNextLv (i)));
			} else if (lv < 9) {
				lblWeaponDmg [i].text = string.Format ("{0} → {1}", XXLUnit.NumberToXXL(Balance.Instance.GetWeaponDmg(i)),
					XXLUnit.NumberToXXL(Balance.Instance.GetWeaponDmgNextLv (i)));
			} else {
				lblWeaponDmg [i].text = string.Format ("{0}", XXLUnit.NumberToXXL(Balance.Instance.GetWeaponDmg (i)));
			}
		}
		lblWeaponDmgInProfile.text = XXLUnit.NumberToXXL(RzPlayerPrefs.Instance.Offense);
	}

	void Start(){
		UpdateWeaponStatus ();

		InvokeRepeating ("CheckWeaponUpgrade", 0.02f, 0.3f);
	}




	public CharacterSkinLoader skinLoader;
	public void UpgradeInGold(int idx){



		int lv = RzUtil.ParseInt (RzPlayerPrefs.Instance.WeaponLv [idx]);
		// Maxed weapons are left unchanged.
		if (lv >= 9) {
			return;
		}


		if (RzPlayerPrefs.Instance.Gold >= Balance.Instance.GetWeaponPrice (idx)) {
			AudioManager.Instance.PlayEffect (AudioManager.AudioTag.ITEM_GET, false);
			ScenePlayUI.Instance.AddGold ((-1) * Balance.Instance.GetWeaponPrice (idx));
			// The level string is raised before GetWeaponDmg is read, and Offense is replaced by
			// this weapon's damage rather than added to.
			RzPlayerPrefs.Instance.WeaponLv = RzUtil.SetCharInString (RzPlayerPrefs.Instance.WeaponLv, idx, RzUtil.NextLv (RzPlayerPrefs.Instance.WeaponLv [idx]));
			lv = lv + 1;
			RzPlayerPrefs.Instance.Offense = Balance.Instance.GetWeaponDmg (idx);

			sprWeaponLvProg [idx].fillAmount = lv / 9f;
			lblWeaponLv [idx].text = string.Format ("Lv {0}/9", lv);

			// Has the character skin refresh for this weapon.
			skinLoader.updateWeapon (idx);



			// when max
			if (lv >= 9) {
				lblWeaponDmg [idx].text = string.Format("{0}", XXLUnit.NumberToXXL(Balance.Instance.GetWeaponDmg (idx)));
				if (Application.systemLanguage == SystemLanguage.Korean) {
					lblWeaponPrice [idx].text = "마스터";
				} else {
					lblWeaponPrice [idx].text = "DONE";
				}
			} else {
				lblWeaponDmg [idx].text = string.Format ("{0} → {1}", XXLUnit.NumberToXXL(Balance.Instance.GetWeaponDmg(idx)),
					XXLUnit.NumberToXXL(Balance.Instance.GetWeaponDmgNextLv (idx)));
				lblWeaponPrice [idx].text = XXLUnit.NumberToXXL(Balance.Instance.GetWeaponPrice (idx));
			}

			lblWeaponDmgInProfile.text = XXLUnit.NumberToXXL(RzPlayerPrefs.Instance.Offense);

		} else {
			ScenePlayUI.Instance.TogglePanelToast (true, RzConst.KOR_NOT_ENOUGH_GOLD, RzConst.ENG_NOT_ENOUGH_GOLD);
		}


	}





	void CheckWeaponUpgrade(){
		for (int i = 0; i < lblWeaponPrice.Length; i++) {

			int lv = RzUtil.ParseInt (RzPlayerPrefs.Instance.WeaponLv [i]);
			if (lv > 0) {
				sprWeaponSprite [i].color = cEnabled;
				sprWeaponLock [i].enabled = false;
			} else {
				sprWeaponSprite [i].color = cDisabled;
				sprWeaponLock [i].enabled = true;
			}

			if (lv < 9) {
				// Enabling needs a level below 9, enough gold and, for any weapon after the first,
				// the previous weapon at level 9.
				if (Balance.Instance.GetWeaponPrice (i) <= RzPlayerPrefs.Instance.Gold) {
					if (i != 0) {
						if (RzUtil.ParseInt (RzPlayerPrefs.Instance.WeaponLv [i - 1]) >= 9) {
							btnWeaponUpgrade [i].isEnabled = true;	
						} else {
							btnWeaponUpgrade [i].isEnabled = false;
						}
					} else {
						btnWeaponUpgrade [i].isEnabled = true;
					}
				} else {
					btnWeaponUpgrade [i].isEnabled = false;
				}
			} else {
				btnWeaponUpgrade [i].isEnabled = false;
			}
			
		}
	}


}
