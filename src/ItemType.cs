/// <summary>
/// TimeIsOn 인덱스. 1: 공격력 10배, 3: 주문력 10배.
/// </summary>
public enum ItemType
{
	OFFENSE = 1,
	MAGIC = 3
}
