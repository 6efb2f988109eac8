/*
 * Every 0.3 seconds, starting after 0.01 seconds, it compares the stored Xp fraction with the last
 * value shown. On a change it refreshes the fill sprite and the percentage label. When Xp reaches
 * 0.99 below level 999, it resets Xp, raises Lv, spawns the level-up effects and plays a sound. It
 * also passes the new level to RzSocial.SendBoardLevel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 케릭터 레벨업 바.
/// </summary>
public class HudXp : MonoBehaviour
{

	//----------------------------------
	// Field
	//----------------------------------
	public GameObject goLevelUp;
	public GameObject goLevelUpLabel;

	private UISprite sprXp;
	private UILabel lblXpBar;
	private UILabel lblUserLv;
	float currentXp = -1;
	bool isFirst = true;

	//----------------------------------
	// Methods
	//----------------------------------
	void Start()
	{
		lblXpBar = GameObject.Find("Label Xp").GetComponent<UILabel>();
		lblUserLv = GameObject.Find("Label Lv").GetComponent<UILabel>();
		sprXp = GameObject.Find("Sprite Xp").GetComponent<UISprite>();

		// InvokeRepeating finds CheckXP by its string name, so renaming the method silently stops
		// the updates.
		InvokeRepeating("CheckXP", 0.01f, 0.3f);
	}

	//----------------------------------
	// Event Method
	//----------------------------------
	void CheckXP()
	{
		// 캐릭터 레벨업
		if (currentXp != Singleton<RzPlayerPrefs>.Instance.Xp || isFirst)
		{
			isFirst = false;
			currentXp = Singleton<RzPlayerPrefs>.Instance.Xp;
			sprXp.fillAmount = currentXp;
			// Xp is a 0..1 fraction shown with one decimal place; for example, 0.456 shows as
			// "45.6%".
			lblXpBar.text = string.Format("{0:F1}%", currentXp * 100f);
			// 0.99 counts as full. For example, Xp 0.995 levels up and the remaining 0.005 is
			// dropped. Levels stop rising at 999.
			if (Singleton<RzPlayerPrefs>.Instance.Xp >= 0.99f && Singleton<RzPlayerPrefs>.Instance.Lv < 999)
			{
				// The bar already shows the old value. The next check sees 0, which differs from
				// currentXp, and redraws the bar empty.
				Singleton<RzPlayerPrefs>.Instance.Xp = 0.00f;
				Singleton<RzPlayerPrefs>.Instance.Lv++;
				lblUserLv.text = "Lv." + Singleton<RzPlayerPrefs>.Instance.Lv;

				Vector3 posPlayer = new Vector3(-1.29f, 0.08f, 0);
				GameObjectUtil.Instantiate(goLevelUp, posPlayer);
				GameObjectUtil.Instantiate(goLevelUpLabel, Vector3.zero);

				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.LEVELUP);
				RzSocial.SendBoardLevel(Singleton<RzPlayerPrefs>.Instance.Lv);
			}
			lblUserLv.text = "Lv." + Singleton<RzPlayerPrefs>.Instance.Lv;
		}
	}
}
