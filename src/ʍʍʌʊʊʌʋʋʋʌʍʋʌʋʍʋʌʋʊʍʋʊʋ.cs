using UnityEngine;

// Limits that the card scripts share: the highest PvP position and the list's selection count.
public static class ʍʍʌʊʊʌʋʋʋʌʍʋʌʋʍʋʌʋʊʍʋʊʋ
{
	public const int ʋʋʋʊʋʊʋʊʌʊʍʊʋʌʊʋʋʋʍʌʍʊʊ = 5;
	public const int ʋʋʌʊʋʍʊʊʋʋʌʌʊʍʌʋʋʌʋʌʊʍʌ = 10;

	public static void ʋʌʋʊʌʋʌʌʋʌʍʍʌʌʌʋʍʋʊʋʍʋʍ(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void ʊʋʍʋʌʋʍʊʋʋʊʍʋʋʋʌʌʌʋʍʍʍʌ(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void ʍʊʊʋʊʍʊʊʌʍʋʊʋʋʍʋʋʍʌʌʊʍʌ(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void ʍʍʋʍʊʍʊʋʌʍʋʊʌʌʌʌʍʋʋʍʊʋʌ(Transform parent) { UIHelper.DestroyAllChild(parent); }
}
