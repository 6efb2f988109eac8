/*
 * A singleton that loads two sprite sets from Resources on Start, "Sprite/mobs" and
 * "Sprite/new_mobs". Monster picks its look from listMobsNew.
 */
using UnityEngine;

/// <summary>
/// 몹 로딩.
/// </summary>
public class MobLoader : Singleton<MobLoader>
{
	public Sprite[] listMobs;
	public Sprite[] listMobsNew;

	//----------------------------------
	// Methods
	//----------------------------------
	void Start()
	{
		listMobs = Resources.LoadAll<Sprite>("Sprite/" + "mobs");
		listMobsNew = Resources.LoadAll<Sprite>("Sprite/" + "new_mobs");
	}
}
