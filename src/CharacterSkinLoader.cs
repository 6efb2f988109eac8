/*
 * Dresses the character in sprites. On Start it loads every sprite under Resources
 * "Sprite/neosword" and shows the one for the highest weapon slot the player has levelled.
 * updateWeapon lets callers swap that sprite by index later. updateSkin copies ten body-part
 * sprites from one of eight inspector arrays, chosen by a ChampsType value, onto the matching
 * renderers.
 */
using UnityEngine;

/// <summary>
/// 케릭터 스킨 로딩.
/// </summary>
public class CharacterSkinLoader : MonoBehaviour {

	//----------------------------------
	// Fields
	//----------------------------------

	public Sprite[] sprChamp1;
	public Sprite[] sprChamp2;
	public Sprite[] sprChamp3;
    public Sprite[] sprChamp4;
    public Sprite[] sprChamp5;
    public Sprite[] sprChamp6;
    public Sprite[] sprChamp7;
    public Sprite[] sprChamp8;
    public Sprite[] listWeapons;

	public SpriteRenderer weaponRenderer;
    public SpriteRenderer headRenderer;
    public SpriteRenderer bodyRenderer;
    public SpriteRenderer leftArmUpper, rightArmUpper;
    public SpriteRenderer leftArmLower, rightArmLower;
    public SpriteRenderer leftLegUpper, rightLegUpper;
    public SpriteRenderer leftLegLower, rightLegLower;

	//----------------------------------
	// Methods
	//----------------------------------
    void Start()
    {
		// Loading replaces whatever array was assigned in the inspector, and the index into it is
		// treated as the weapon level.
		listWeapons = Resources.LoadAll<Sprite>("Sprite/" + "neosword");
        int weaponLevel = 0;
        // Scans 30 weapon slots, and the last slot whose parsed level is above zero wins. For
        // example, levels above zero at slots 0, 3 and 7 give weaponLevel 7. If no slot qualifies,
        // weaponLevel stays 0.
        for (int i = 0; i < 30; i++)
        {
            if (RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.WeaponLv[i]) > 0)
                weaponLevel = i;
        }
        // The loaded set must hold more than weaponLevel sprites, or this indexing throws.
        weaponRenderer.sprite = listWeapons[weaponLevel];
    }

    /// <summary>
    /// The caller must pass an index below listWeapons.Length, or the array access throws
    /// IndexOutOfRangeException. With no argument, the first loaded sprite is shown.
    /// </summary>
    public void updateWeapon(int weaponLevel = 0)
    {
        weaponRenderer.sprite = listWeapons[weaponLevel];
    }

    /// <summary>
    /// idx is compared against ChampsType values cast to int. A value matching no case leaves every
    /// renderer as it was.
    /// </summary>
    public void updateSkin(int idx)
    {
        switch (idx)
        {
            case (int)ChampsType.RedRidingHood:
                // Each champion array uses one fixed layout and needs at least ten sprites. Index
                // 0 is the head and 1 the body. Indexes 2 and 3 are the left and right upper arms,
                // and 4 and 5 the lower arms. Indexes 6 and 7 are the upper legs, and 8 and 9 the
                // lower legs.
                headRenderer.sprite = sprChamp1[0];
                bodyRenderer.sprite = sprChamp1[1];
                leftArmUpper.sprite = sprChamp1[2];
                rightArmUpper.sprite = sprChamp1[3];
                leftArmLower.sprite = sprChamp1[4];
                rightArmLower.sprite = sprChamp1[5];
                leftLegUpper.sprite = sprChamp1[6];
                rightLegUpper.sprite = sprChamp1[7];
                leftLegLower.sprite = sprChamp1[8];
                rightLegLower.sprite = sprChamp1[9];
                break;

            // AliceInWonderland reads from sprChamp2 with the same ten-slot layout.
            case (int)ChampsType.AliceInWonderland:
                headRenderer.sprite = sprChamp2[0];
                bodyRenderer.sprite = sprChamp2[1];
                leftArmUpper.sprite = sprChamp2[2];
                rightArmUpper.sprite = sprChamp2[3];
                leftArmLower.sprite = sprChamp2[4];
                rightArmLower.sprite = sprChamp2[5];
                leftLegUpper.sprite = sprChamp2[6];
                rightLegUpper.sprite = sprChamp2[7];
                leftLegLower.sprite = sprChamp2[8];
                rightLegLower.sprite = sprChamp2[9];
                break;

            // WhiteColor reads from sprChamp3 with the same ten-slot layout.
            case (int)ChampsType.WhiteColor:
                headRenderer.sprite = sprChamp3[0];
                bodyRenderer.sprite = sprChamp3[1];
				leftArmUpper.sprite = sprChamp3[2];
                rightArmUpper.sprite = sprChamp3[3];
                leftArmLower.sprite = sprChamp3[4];
                rightArmLower.sprite = sprChamp3[5];
                leftLegUpper.sprite = sprChamp3[6];
                rightLegUpper.sprite = sprChamp3[7];
                leftLegLower.sprite = sprChamp3[8];
                rightLegLower.sprite = sprChamp3[9];
				break;
		    // Aladin reads from sprChamp4 with the same ten-slot layout.
		    case (int)ChampsType.Aladin:
                headRenderer.sprite = sprChamp4[0];
                bodyRenderer.sprite = sprChamp4[1];
                leftArmUpper.sprite = sprChamp4[2];
                rightArmUpper.sprite = sprChamp4[3];
                leftArmLower.sprite = sprChamp4[4];
                rightArmLower.sprite = sprChamp4[5];
                leftLegUpper.sprite = sprChamp4[6];
                rightLegUpper.sprite = sprChamp4[7];
                leftLegLower.sprite = sprChamp4[8];
                rightLegLower.sprite = sprChamp4[9];
                break;
			// Pinocchio reads from sprChamp5 with the same ten-slot layout.
			case (int)ChampsType.Pinocchio:
                headRenderer.sprite = sprChamp5[0];
                bodyRenderer.sprite = sprChamp5[1];
                leftArmUpper.sprite = sprChamp5[2];
                rightArmUpper.sprite = sprChamp5[3];
                leftArmLower.sprite = sprChamp5[4];
                rightArmLower.sprite = sprChamp5[5];
                leftLegUpper.sprite = sprChamp5[6];
                rightLegUpper.sprite = sprChamp5[7];
                leftLegLower.sprite = sprChamp5[8];
                rightLegLower.sprite = sprChamp5[9];
                break;
			// PrincessPea reads from sprChamp6 with the same ten-slot layout.
			case (int)ChampsType.PrincessPea:
                headRenderer.sprite = sprChamp6[0];
                bodyRenderer.sprite = sprChamp6[1];
                leftArmUpper.sprite = sprChamp6[2];
                rightArmUpper.sprite = sprChamp6[3];
                leftArmLower.sprite = sprChamp6[4];
                rightArmLower.sprite = sprChamp6[5];
                leftLegUpper.sprite = sprChamp6[6];
                rightLegUpper.sprite = sprChamp6[7];
                leftLegLower.sprite = sprChamp6[8];
                rightLegLower.sprite = sprChamp6[9];
                break;
			// BlueDress reads from sprChamp7 with the same ten-slot layout.
			case (int)ChampsType.BlueDress:
                headRenderer.sprite = sprChamp7[0];
                bodyRenderer.sprite = sprChamp7[1];
                leftArmUpper.sprite = sprChamp7[2];
                rightArmUpper.sprite = sprChamp7[3];
                leftArmLower.sprite = sprChamp7[4];
                rightArmLower.sprite = sprChamp7[5];
                leftLegUpper.sprite = sprChamp7[6];
                rightLegUpper.sprite = sprChamp7[7];
                leftLegLower.sprite = sprChamp7[8];
                rightLegLower.sprite = sprChamp7[9];
                break;
			// Dracula reads from sprChamp8 with the same ten-slot layout.
			case (int)ChampsType.Dracula:
                headRenderer.sprite = sprChamp8[0];
                bodyRenderer.sprite = sprChamp8[1];
                leftArmUpper.sprite = sprChamp8[2];
                rightArmUpper.sprite = sprChamp8[3];
                leftArmLower.sprite = sprChamp8[4];
                rightArmLower.sprite = sprChamp8[5];
                leftLegUpper.sprite = sprChamp8[6];
                rightLegUpper.sprite = sprChamp8[7];
                leftLegLower.sprite = sprChamp8[8];
                rightLegLower.sprite = sprChamp8[9];
                break;
		}
	}
}
