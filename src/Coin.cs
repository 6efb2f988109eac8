/*
 * A spawned coin is launched upward with a small random velocity and plays the item sound. Once it
 * touches the object named "Ground Boundary", it glides each frame toward a fixed target point at
 * 5 units per second.
 */
using UnityEngine;

/// <summary>
/// 코인.
/// </summary>
public class Coin : MonoBehaviour {
	//----------------------------------
	// Field
	//----------------------------------
	private bool begin;
	private Rigidbody2D body2d;

	[SerializeField] private Vector2 horizonal = new Vector2(-0.25f, 0.25f);
	[SerializeField] private Vector2 vertical = new Vector2(0.3f, 0.5f);

	[SerializeField] private Vector3 target = new Vector3(-1.6f, 0.98f, 0f);
	private float speed = 5f;
	
	//----------------------------------
	// Method
	//----------------------------------
	// 초기화
	void Awake()
	{
		body2d = GetComponent<Rigidbody2D>();
	}

	void Start()
	{
		// The float Random.Range includes both ends, so x falls in -0.25..0.25 and y in 0.3..0.5.
		body2d.velocity = new Vector2(UnityEngine.Random.Range(horizonal.x, horizonal.y), UnityEngine.Random.Range(vertical.x, vertical.y));
		Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET, false);
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		// Matching is done by object name, not tag, so renaming that object stops the glide.
		if (other.gameObject.name.Equals("Ground Boundary"))
			begin = true;
	}
	
	// 추적
	void Update()
	{
		if (begin)
		{
			// MoveTowards never overshoots, so the coin stops exactly on target.
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
	}
}
