using System;

// The server's line-ups came (with the log-in, or when one is saved): the line-up screens listen.
public static class ʋʋʊʌʍʋʊʍʊʍʌʌʊʊʌʌʌʋʌʍʍʌʌ
{
	public static event Action ʍʊʍʌʋʋʊʊʊʊʌʋʍʋʋʋʋʋʊʊʌʋʋ;

	public static void ʋʍʋʊʊʋʍʊʋʍʊʌʋʋʌʍʌʍʌʌʊʊʋ(Action listener) { ʍʊʍʌʋʋʊʊʊʊʌʋʍʋʋʋʋʋʊʊʌʋʋ += listener; }
	public static void ʌʊʋʌʋʍʍʊʊʊʌʍʋʌʋʋʍʌʌʌʊʊʍ(Action listener) { ʍʊʍʌʋʋʊʊʊʊʌʋʍʋʋʋʋʋʊʊʌʋʋ -= listener; }
	public static void Received() { ʍʊʍʌʋʋʊʊʊʊʌʋʍʋʋʋʋʋʊʊʌʋʋ?.Invoke(); }
}
