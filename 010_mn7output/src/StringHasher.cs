/*
 * Computes the 32-bit FNV-1a hash over a string's UTF-16 characters; null and empty strings both
 * return the starting offset.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

internal sealed class StringHasher
{
	internal static uint ComputeStringHash(string s)
	{
		uint hash = 2166136261U;
		if (s != null)
		{
			for (int i = 0; i < s.Length; i++)
			{
				hash = ((uint)s[i] ^ hash) * 16777619U;
			}
		}
		return hash;
	}
}
