using UnityEngine;

public partial class UIPanel
{
    public void RefreshIfTargetHidden()
    {
        if (ʋʊʋʊʊʋʊʋʍʊʌʍʌʌʋʍʋʋʌʌʊʍʍ && ʊʊʌʍʍʊʍʋʊʌʍʌʋʊʋʊʍʍʍʋʍʋʊ !=
            null && !ʊʊʌʍʍʊʍʋʊʌʍʌʋʊʋʊʍʍʍʋʍʋʊ.activeSelf)
        {
            ʍʊʍʌʍʍʍʍʋʌʍʍʌʍʋʊʊʊʍʍʋʍʋ();
            // Flag stays set, so later calls rerun this while the object remains hidden.
            ʋʊʋʊʊʋʊʋʍʊʌʍʌʌʋʍʋʋʌʌʊʍʍ = true;
        }
    }
}
