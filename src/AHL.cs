/*
 * Spawns floating popup labels for critical hits, damage numbers, and gold, gem and ring gains.
 * Each one is cloned from a prefab at the origin and tweened to a point scaled from world units
 * into UI units. Start caches the scale factor and a player anchor, so every show method needs
 * Start to have run first. Each call makes a new object; currentGO keeps only the latest one.
 */
using UnityEngine;

public class AHL : Singleton<AHL> {

	public GameObject goCritical;
    public GameObject goAttackDMG;
    public GameObject goGoldPlus, goGemPlus, goRingPlus;
	UIRoot uiroot;
	GameObject currentGO;
	/// <summary>
	/// Half of the UI root's manual height. Multiplying a world coordinate by it gives the tween
	/// target, e.g. a manualHeight of 1280 gives 640, so x 0.5 becomes 320.
	/// </summary>
	float multiplier;
	/// <summary>
	/// Read once in Start. Later movement of the character does not change where the gain popups
	/// appear.
	/// </summary>
	Vector3 posPlayer;
	
	void Start() 
	{
		uiroot = GameObject.Find ("UI Root").GetComponent<UIRoot> ();
		multiplier = uiroot.manualHeight / 2.0f;

		// x축 위치 보정용
		posPlayer = GameObject.Find ("Character").transform.position;
		posPlayer.x -= 0.15f;
	}

	public void showCritical(Vector3 pos)
	{
        // Offsets the hit point right by 0.1 and up by 0.2 before scaling. The clone starts at the
        // origin and the tween moves it to vecInit.
        Vector3 vecInit = new Vector3((pos.x + 0.1f) * multiplier, (pos.y + 0.2f) * multiplier, 0);
        currentGO = GameObjectUtil.Instantiate(goCritical, Vector3.zero);
		currentGO.GetComponent<TweenPos>().DoTweenPos(vecInit);
	}

	public void showGoldPlus() {
        Vector3 vecInit = posPlayer;
        // The range is subtracted, so x moves by between -0.15 and +0.1. The y offset adds 0 to
        // 0.3, so repeated popups scatter instead of stacking.
        vecInit.x -= Random.Range(-0.1f, 0.15f);
        vecInit.y += Random.Range(0.00f, 0.3f);
        Vector3 vecInitMultiply = new Vector3(vecInit.x * multiplier, vecInit.y * multiplier, 0);
        currentGO = GameObjectUtil.Instantiate(goGoldPlus, Vector3.zero);
		currentGO.GetComponent<TweenPos>().DoTweenPos(vecInitMultiply);
	}

	public void showGemPlus() {
		Vector3 vecInit = posPlayer;
		vecInit.x -= Random.Range (-0.1f, 0.1f);
		vecInit.y += Random.Range(0.00f, 0.3f);
		Vector3 vecInitMultiply = new Vector3(vecInit.x * multiplier, vecInit.y * multiplier, 0);
		currentGO = GameObjectUtil.Instantiate (goGemPlus, Vector3.zero);
		currentGO.GetComponent<TweenPos>().DoTweenPos(vecInitMultiply);
	}

    public void showRingPlus() {
        Vector3 vecInit = posPlayer;
        vecInit.x -= Random.Range(-0.1f, 0.1f);
        vecInit.y += Random.Range(0.00f, 0.25f);
        Vector3 vecInitMultiply = new Vector3(vecInit.x * multiplier, vecInit.y * multiplier, 0);
        currentGO = GameObjectUtil.Instantiate(goRingPlus, Vector3.zero);
        currentGO.GetComponent<TweenPos>().DoTweenPos(vecInitMultiply);
    }

	public void showAttackDMG(BigInteger damage, Vector3 pos) {
		Vector3 vecInit = new Vector3 ((pos.x + 0.1f) * multiplier, (pos.y + 0.1f) * multiplier, 0);
		currentGO = GameObjectUtil.Instantiate (goAttackDMG, Vector3.zero);
		currentGO.GetComponent<TweenPos> ().DoTweenPos (vecInit);
		// The damage text is set right after the tween starts. XXLUnit.NumberToXXL turns the
		// BigInteger into the label string.
		currentGO.GetComponent<UILabel> ().text = XXLUnit.NumberToXXL(damage);
	}
}
