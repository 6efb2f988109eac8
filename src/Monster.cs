/*
 * A mob that walks left at a random speed with a random sprite from MobLoader. Touching the Player
 * deals physical damage through its MobHpBar and knocks it back. Skill triggers A–D deal magic
 * damage and pop it upward. Reaching the FlipLineLeft line counts it as killed and removes it.
 * Collisions only set flags; Update applies the matching impulse once and otherwise keeps the mob
 * walking.
 */
using UnityEngine;

/// <summary>
/// Character - 몹.
/// </summary>
public class Monster : MonoBehaviour {

	//----------------------------------
	// Fields
	//----------------------------------
	private Rigidbody2D body2d;
	public float speed = 0.5f;
	private float movingSpeed = 0.7f;

	private bool toBound;
	private bool toSmallBound;

	private SpriteRenderer mobRenderer;
    
	//----------------------------------
	// Methods
	//----------------------------------
	void Start()
	{
		body2d = GetComponent<Rigidbody2D>();
		mobRenderer = GetComponent<SpriteRenderer>();

        // Range(0, 50) yields 0–49, so listMobsNew must hold at least 50 sprites and MobLoader
        // must already have loaded it.
        mobRenderer.sprite = Singleton<MobLoader>.Instance.listMobsNew[UnityEngine.Random.Range(0, 50)];

		// The float Range includes both ends, so the walk speed is 0.5 to 0.85.
		movingSpeed = UnityEngine.Random.Range(0.5f, 0.85f);
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		// Hit Player
		if (other.gameObject.tag.Equals("Player"))
		{
			// 데미지 계산
			BigInteger dmg = Singleton<RzPlayerPrefs>.Instance.Offense;
			// Each ItemOffense level adds 5%. For example, offense 1000 at item level 4 gives 1000
			// + 1000 × 4 × 5 / 100 = 1200. Multiplying before dividing keeps the BigInteger result
			// exact.
			dmg = dmg + dmg * Singleton<RzPlayerPrefs>.Instance.ItemOffense * 5 / 100;

			// A 'T' at the OFFENSE slot of TimeIsOn applies the timed multiplier on top of the
			// item bonus.
			if (Singleton<RzPlayerPrefs>.Instance.TimeIsOn[(int)ItemType.OFFENSE] == 'T')
			{
				dmg = dmg * RzConst.TIME_ITEM_OFFENSE_MULTIPLY;
			}

			// Marked physical, so Hit may add a critical, and Hit may also destroy this mob.
			base.gameObject.GetComponent<MobHpBar>().Hit(dmg, true);
			toBound = true;
		}

		// Waiting Line
		if (other.gameObject.tag.Equals("FlipLineLeft"))
		{
			// This path skips Hit, so it grants no xp, coins or rings, but it still advances the
			// kill and stage counters.
			base.gameObject.GetComponent<MobHpBar>().KillMob();
			GameObjectUtil.Destroy(base.gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag.Equals("SkillA"))
		{
			// 데미지 계산
			BigInteger dmg = Singleton<Balance>.Instance.GetMagicDmg(0); // 무지개 낙원
			// Rainbow skill damage comes from Balance index 0, raised by 5% per ItemMagic level
			// like the offense bonus.
			dmg = dmg + dmg * Singleton<RzPlayerPrefs>.Instance.ItemMagic * 5 / 100;

			if (Singleton<RzPlayerPrefs>.Instance.TimeIsOn[(int)ItemType.MAGIC] == 'T')
			{
				dmg = dmg * RzConst.TIME_ITEM_MAGIC_MULTIPLY;
			}

			base.gameObject.GetComponent<MobHpBar>().Hit(dmg, false);
			toSmallBound = true;
		}
		else if(other.gameObject.tag.Equals("SkillB"))
		{
			// 데미지 계산.
			BigInteger dmg = Singleton<Balance>.Instance.GetMagicDmg(1); // 저승의 눈
			// Same calculation with Balance magic index 1.
			dmg = dmg + dmg * Singleton<RzPlayerPrefs>.Instance.ItemMagic * 5 / 100;

			if (Singleton<RzPlayerPrefs>.Instance.TimeIsOn[(int)ItemType.MAGIC] == 'T')
			{
				dmg = dmg * RzConst.TIME_ITEM_MAGIC_MULTIPLY;
			}

			base.gameObject.GetComponent<MobHpBar>().Hit(dmg, false);
			toSmallBound = true;
		}
		else if(other.gameObject.tag.Equals("SkillC"))
		{
			// 데미지 계산.
			BigInteger dmg = Singleton<Balance>.Instance.GetMagicDmg(2); // 운명의 약속
			// Same calculation with Balance magic index 2.
			dmg = dmg + dmg * Singleton<RzPlayerPrefs>.Instance.ItemMagic * 5 / 100;

			if (Singleton<RzPlayerPrefs>.Instance.TimeIsOn[(int)ItemType.MAGIC] == 'T')
			{
				dmg = dmg * RzConst.TIME_ITEM_MAGIC_MULTIPLY;
			}
			base.gameObject.GetComponent<MobHpBar>().Hit(dmg, false);
			toSmallBound = true;
		}
		else if(other.gameObject.tag.Equals("SkillD"))
		{
			// 데미지 계산.
			BigInteger dmg = Singleton<Balance>.Instance.GetMagicDmg(3);	// 진홍화만발
			// Same calculation with Balance magic index 3.
			dmg = dmg + dmg * Singleton<RzPlayerPrefs>.Instance.ItemMagic * 5 / 100;

			if (Singleton<RzPlayerPrefs>.Instance.TimeIsOn[(int)ItemType.MAGIC] == 'T')
			{
				dmg = dmg * RzConst.TIME_ITEM_MAGIC_MULTIPLY;
			}

			base.gameObject.GetComponent<MobHpBar>().Hit(dmg, false);
			toSmallBound = true;
		}
	}

	void Update()
	{
		// 몸체와 충돌시 추가로 날아감.
		if (toBound)
		{
			// With speed 0.5, the knockback is x 0.5–1 and y 1–1.5. The flag is cleared right
			// after, so each hit gives one impulse.
			body2d.AddForce(new Vector2(UnityEngine.Random.Range(speed * 1f, speed * 2f), 
				UnityEngine.Random.Range(speed * 2f, speed * 3f)), ForceMode2D.Impulse);
			toBound = false;
		}
		else if (toSmallBound)
		{
			// A skill hit pushes straight up by 1–2.5 when speed is 0.5.
			body2d.AddForce(new Vector2(0, UnityEngine.Random.Range(speed * 2f, speed * 5f)), ForceMode2D.Impulse);
			toSmallBound = false;
		}
		else
		{
			// Walking left (x = -movingSpeed) is below 0.1, so velocity is reset every frame and
			// vertical motion is zeroed. After a knockback, x stays above 0.1 until the mob slows,
			// and only then does walking resume.
			if (body2d.velocity.x < 0.1f)
			{
				body2d.velocity = new Vector2(-1 * movingSpeed, 0);
			}
		}
	}
}
