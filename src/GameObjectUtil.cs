/*
 * Static helpers that spawn an unrotated prefab copy at a given position and destroy an object.
 */
using UnityEngine;

/// <summary>
/// 오브젝트 생성, 파괴.
/// </summary>
public class GameObjectUtil
{
	public static GameObject Instantiate(GameObject prefab, Vector3 position)
	{
		return Object.Instantiate(prefab, position, Quaternion.identity);
	}

	public static void Destroy(GameObject gameObject)
	{
		Object.Destroy(gameObject);
	}
}
