/// <summary>
/// 레벨 문자열 도구. 레벨 한 자리는 문자 하나 ('0' + 레벨, 9 다음은 ':' ... 70은 'v').
/// </summary>
public class RzUtil
{
	public static int ParseInt(char lv)
	{
		return lv - '0';
	}

	public static char NextLv(char lv)
	{
		return (char)(lv + 1);
	}

	public static string SetCharInString(string text, int index, char lv)
	{
		char[] chars = text.ToCharArray();
		chars[index] = lv;
		return new string(chars);
	}
}
