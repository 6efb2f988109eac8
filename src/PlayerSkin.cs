/*
 * Shows the weapon sprite, chosen by index from all sprites loaded under Sprite/neosword, on the
 * object named weapon.
 */
using UnityEngine;

public class PlayerSkin : MonoBehaviour
{
    public Sprite[] weapons;
    SpriteRenderer weaponRenderer;

    void Start()
    {
        weaponRenderer = GameObject.Find("weapon").GetComponent<SpriteRenderer>();
        weapons = Resources.LoadAll<Sprite>("Sprite/neosword");
    }

    public void updateWeapon(int weaponLevel = 0)
    {
        // weaponLevel must be a valid index into weapons, and Start must have run first.
        weaponRenderer.sprite = weapons[weaponLevel];
    }
}
