using UnityEngine;

public partial class UIPanel : MonoBehaviour
{
    // RefreshIfTargetHidden's flag and the object it watches.
    public bool ʋʊʋʊʊʋʊʋʍʊʌʍʌʌʋʍʋʋʌʌʊʍʍ;
    public GameObject ʊʊʌʍʍʊʍʋʊʌʍʌʋʊʋʊʍʍʍʋʍʋʊ;
    // NGUI: the clipped window (centre x, y, width, height).
    public Vector4 clipRange;

    // Marks every widget under the panel to be drawn again.
    public void Refresh()
    {
        foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
        {
            widget.MarkAsChanged();
        }
    }

    public void RefreshIfTargetHidden()
    {
        if (ʋʊʋʊʊʋʊʋʍʊʌʍʌʌʋʍʋʋʌʌʊʍʍ && ʊʊʌʍʍʊʍʋʊʌʍʌʋʊʋʊʍʍʍʋʍʋʊ !=
            null && !ʊʊʌʍʍʊʍʋʊʌʍʌʋʊʋʊʍʍʍʋʍʋʊ.activeSelf)
        {
            Refresh();
            // Flag stays set, so later calls rerun this while the object remains hidden.
            ʋʊʋʊʊʋʊʋʍʊʌʍʌʌʋʍʋʋʌʌʊʍʍ = true;
        }
    }
}
