/*
 * Caches sprites and renderer references. The public sprite and prefab fields are serialized and
 * set outside this code. In Start, it loads every sprite under Sprite/neosword into listSwords. It
 * also stores the SpriteRenderers of the objects named Head, Body, Weapon, LeftArmLower,
 * LeftLegLower and RightLegLower.
 */
using UnityEngine;

public class TreasureLoader : MonoBehaviour
{
    public Sprite sprGoldHead;
    public Sprite sprMetalBody;
    public Sprite sprRedBody;
    public Sprite sprGMV;
    public Sprite sprMagicStick;
    public Sprite sprPinkBootsLeft;
    public Sprite sprPinkBootsRight;
    public Sprite sprFinalHead;
    public Sprite sprFinalSword;
    public GameObject goTreasureBird;
    public GameObject goTreasureDog;
    private Sprite[] listSwords;
    SpriteRenderer weaponRenderer;
    SpriteRenderer headRenderer;
    SpriteRenderer bodyRenderer;
    SpriteRenderer leftHandRenderer;
    SpriteRenderer leftFootRenderer;
    SpriteRenderer rightFootRenderer;

    void Start()
    {
        listSwords = Resources.LoadAll<Sprite>("Sprite/neosword");
        // GameObject.Find returns only active objects and null otherwise. Each named object must
        // therefore exist and be active when Start runs, or GetComponent throws here.
        headRenderer = GameObject.Find("Head").GetComponent<SpriteRenderer>();
        bodyRenderer = GameObject.Find("Body").GetComponent<SpriteRenderer>();
        weaponRenderer = GameObject.Find("Weapon").GetComponent<SpriteRenderer>();
        leftHandRenderer = GameObject.Find("LeftArmLower").GetComponent<SpriteRenderer>();
        leftFootRenderer = GameObject.Find("LeftLegLower").GetComponent<SpriteRenderer>();
        rightFootRenderer = GameObject.Find("RightLegLower").GetComponent<SpriteRenderer>();
    }
}
