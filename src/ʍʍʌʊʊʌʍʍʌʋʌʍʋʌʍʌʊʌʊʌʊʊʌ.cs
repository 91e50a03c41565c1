// The kinds of training in the train house.
public enum ʍʍʌʊʊʌʍʍʌʋʌʍʋʌʍʌʊʌʊʌʊʊʌ
{
	TRAIN_TYPE_NORMAL,
	TRAIN_TYPE_SPECIAL
}
