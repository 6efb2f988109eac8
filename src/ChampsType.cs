/// <summary>
/// 스킨 (0 ~ 7).
/// </summary>
public enum ChampsType
{
	/// <summary>
	/// Values count up from 0 in declaration order, so Dracula is 7.
	/// </summary>
	RedRidingHood,
	AliceInWonderland,
	WhiteColor,
	Aladin,
	Pinocchio,
	PrincessPea,
	BlueDress,
	Dracula
}
