using UnityEngine;

/// <summary>
/// 싱글톤. 씬에 있는 T를 쓰고, 없으면 T 이름의 오브젝트를 만든다.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	//----------------------------------
	// Fields
	//----------------------------------
	private static T instance;

	//----------------------------------
	// Properties
	//----------------------------------
	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();

				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
