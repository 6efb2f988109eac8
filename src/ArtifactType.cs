/// <summary>
/// SkinLv 인덱스별 효과. 0: 골드 +10%, 1: 반지 드랍.
/// </summary>
public enum ArtifactType
{
	GoldenCrown = 0,
	Ring = 1
}
