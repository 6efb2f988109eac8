using UnityEngine;

/// <summary>
/// 몹 생성. 한 웨이브 5마리 (MobHpBar가 5마리 사냥 후 MobsJustBorn을 0으로).
/// </summary>
public class MobSpawner : MonoBehaviour
{
	//----------------------------------
	// Fields
	//----------------------------------
	public static int MobsJustBorn = 0;

	public GameObject goMonster;
	public float interval = 1f;

	//----------------------------------
	// Methods
	//----------------------------------
	void Start()
	{
		// 씬 시작은 새 웨이브
		MobsJustBorn = 0;
		InvokeRepeating("Spawn", interval, interval);
	}

	void Spawn()
	{
		if (MobsJustBorn < 5)
		{
			MobsJustBorn++;
			GameObjectUtil.Instantiate(goMonster, transform.position);
		}
	}
}
