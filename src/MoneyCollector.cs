/*
 * When an object tagged Coin collides with this one, the coin is destroyed, AHL shows a gold-plus
 * effect and gold is added. The amount is the per-mob gold from Balance, raised when the Golden
 * Crown artifact has a level above zero.
 */
using UnityEngine;

/// <summary>
/// 돈 수집.
/// </summary>
public class MoneyCollector : MonoBehaviour {

	//----------------------------------
	// Method
	//----------------------------------
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag.Equals("Coin"))
		{
			GameObjectUtil.Destroy(other.gameObject);
			Singleton<AHL>.Instance.showGoldPlus();

			// Golden Crown (2018.02.22)
			int goldenCrownLv = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[(int)ArtifactType.GoldenCrown]);

			if (goldenCrownLv > 0)
			{
				// The Golden Crown adds 10% per level. For example, 200 gold at level 3 becomes
				// 200 × 13 / 10 = 260, multiplied before dividing.
				Singleton<ScenePlayUI>.Instance.AddGold(Singleton<Balance>.Instance.GetGoldPerMob() * (10 + goldenCrownLv) / 10);
			}
			else
			{
				Singleton<ScenePlayUI>.Instance.AddGold(Singleton<Balance>.Instance.GetGoldPerMob());
			}
		}
	}
}
