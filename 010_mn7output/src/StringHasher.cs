using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

internal sealed class StringHasher
{
	/// <summary>
	/// 32-bit FNV-1a over UTF-16 chars. A null string gives the same result as an empty one.
	/// </summary>
	internal static uint ComputeStringHash(string s)
	{
		uint num = 2166136261U;
		if (s != null)
		{
			int num2 = 0;
			int num3 = s.Length - 1;
			for (int i = num2; i <= num3; i++)
			{
				num = ((uint)s[i] ^ num) * 16777619U;
			}
		}
		return num;
	}
}
