/*
 * A treasure chest that drifts left in a zigzag, bouncing between y -0.15 and 0.56. A touch that
 * begins inside a small square around the chest opens it. Opening it plays a sound, destroys the
 * chest and spawns coins, plus at most one gem, potion or bomb. A chest that drifts past x -0.9 is
 * destroyed unopened.
 */
using UnityEngine;

/// <summary>
/// 보석상자.
/// </summary>
public class Chest : MonoBehaviour {

	//----------------------------------
	// Fields
	//----------------------------------
	[SerializeField]
	private float speed = 0.4f;

	private float offset = 0.35f;
	private Vector3 LeftUp = new Vector3(-1, 1, 0);
	private Vector3 LeftDown = new Vector3(-1, -1, 0);
	private Vector3 movingVector = new Vector3(-1, 1, 0);

	public GameObject goCoin;
	// 등장 확률 30%
	public GameObject goGem;
	// 등장 확률 30%
	public GameObject goPotion;
	// 등장 확률 30%
	public GameObject goBomb;

	private int dropNumbers;
	private Vector3 pos;
	private Vector3 posWorld;

	private int rand;

	private bool isGem;
	private bool isPotion;
	private bool isBomb;

	//----------------------------------
	// Methods
	//----------------------------------
	void Update()
	{
		// Direction flips only after crossing a bound. Between the bounds the chest keeps its last
		// heading, starting up-left.
		if (gameObject.transform.position.y < -0.15f)
		{
			movingVector = LeftUp;
		}
		else if (gameObject.transform.position.y > 0.56f)
		{
			movingVector = LeftDown;
		}
		// The diagonal vector has length about 1.414, so with speed 0.4 the chest actually travels
		// about 0.57 units per second.
		gameObject.transform.position += movingVector * speed * Time.deltaTime;

		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began)
			{
				pos = touch.position;
				// z gives ScreenToWorldPoint the distance from the camera at which the touch is
				// projected.
				pos.z = 10;
				posWorld = Camera.main.ScreenToWorldPoint(pos);

				// The four strict comparisons form a square 0.7 units wide (offset 0.35 each side)
				// centred on the chest.
				if(gameObject.transform.position.x - offset < posWorld.x)
				{
					if(posWorld.x < gameObject.transform.position.x + offset)
					{
						if(gameObject.transform.position.y - offset < posWorld.y)
						{
							if(posWorld.y < gameObject.transform.position.y + offset)
							{
								GenerateGO();
							}
						}
					}
				}
			}
		}

		if (gameObject.transform.position.x < -0.9f)
			GameObjectUtil.Destroy(gameObject);
	}

	private void GenerateGO()
	{
		Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.HIT_POT);
		GameObjectUtil.Destroy(gameObject);
		Vector3 bufferVec = gameObject.transform.position;

		// 0 ~ 99까지.
		rand = UnityEngine.Random.Range(0, 100);

		// 일단 최초로 코인을 10 ~ 20개 무조건 생성.
		for (int i = 0, count = UnityEngine.Random.Range(10, 20); i < count; i++)
		{
			// The integer Range(10, 20) excludes 20, so 10 to 19 coins spawn at the chest
			// position.
			GameObjectUtil.Instantiate(goCoin, bufferVec);
		}

		// 우선으로 보석 30%
		if (0 <= rand && rand <= 29)
		{
			// rand 0–29 adds a gem, 30–59 a potion and 60–89 a bomb. The ranges do not overlap, so
			// at most one extra item appears, and 90–99 (10%) gives coins only.
			GameObjectUtil.Instantiate(goGem, bufferVec);
		}
		// Potion 30%
		if (30 <= rand && rand <= 59)
		{
			GameObjectUtil.Instantiate(goPotion, bufferVec);
		}
		// Bomb 30%
		if(60 <= rand && rand <= 89)
		{
			GameObjectUtil.Instantiate(goBomb, bufferVec);
		}
	}
}
