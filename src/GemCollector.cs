/*
 * When an object tagged Gem collides with this one, the gem is destroyed, AHL shows a gem-plus
 * effect and the play UI adds one gem.
 */
using UnityEngine;

/// <summary>
/// 보석 수집.
/// </summary>
public class GemCollector : MonoBehaviour {

	//----------------------------------
	// Method
	//----------------------------------
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag.Equals("Gem"))
		{
			GameObjectUtil.Destroy(other.gameObject);
			Singleton<AHL>.Instance.showGemPlus();

			Singleton<ScenePlayUI>.Instance.AddGem(1);
		}
	}
}
