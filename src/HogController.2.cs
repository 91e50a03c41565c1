/*
 * Two coroutines walk three tiers of entries, issuing one prompt per entry under a running serial
 * number and yielding once per loop pass so the work spreads across frames. A first-tier Custom
 * entry is set to Shadow and triggers prompts for every second-tier entry. Third-tier numbering
 * then resumes from a saved serial, and each coroutine ends by refreshing the third tier, starting
 * a timer and assigning promptCallback.
 */
using System.Collections;
using UnityEngine;

public partial class HogController : MonoBehaviour
{
    IEnumerator PromptQueueCoroutine()
    {
        int serial = 0;
        int confirmedSerial = 0;

        for (int i = 0; i < firstTier.entries.Length; i++)
        {
            ShowPrompt(serial, firstTier.entries[i], ":", 1055f, 153f);
            serial++;

            if (firstTier.entries[i].kind == HogManager.EntryKind.Custom)
            {
                // confirmedSerial is the serial just after this Custom entry's own prompt; if
                // several entries are Custom, the last one wins. Example: with Custom at index 1
                // and two second-tier entries, index 1 shows serial 1, confirmedSerial becomes 2,
                // and the second-tier prompts use 2 and 3.
                confirmedSerial = serial;
                firstTier.SetState(firstTier.entries[i], HogManager.EntryState.Shadow);

                for (int j = 0; j < secondTier.entries.Length; j++)
                {
                    ShowPrompt(serial, secondTier.entries[j], "Unable to find an appropriate root for ", 1388f, 1709f);
                    serial++;
                }
            }

            yield return null;
        }

        // Third-tier prompts reuse serials starting at confirmedSerial, or at 0 when no entry was
        // Custom.
        serial = confirmedSerial;

        for (int k = 1; k < thirdTier.entries.Length; k++)
        {
            ShowPrompt(serial, thirdTier.entries[k], "MSG_INTENSIFY_PAGE_CONFIRM_ENHANCE_BUTTON", 155f, 1051f);
            thirdTier.SetState(thirdTier.entries[k], HogManager.EntryState.Obscured);
            serial++;

            yield return null;
        }

        thirdTier.Refresh();
        SetPromptTimer(938f);
        // The callback is assigned only after every prompt is issued and the timer is set.
        promptCallback = new PromptCallback(OnPromptConfirmed);
    }

    IEnumerator PromptQueueShadowCoroutine()
    {
        int serial = 0;
        int confirmedSerial = 0;

        for (int i = 1; i < firstTier.entries.Length; i++)
        {
            ShowPrompt(serial, firstTier.entries[i], ": ", 740f, 1130f);

            if (firstTier.entries[i].kind == HogManager.EntryKind.Custom)
            {
                confirmedSerial = serial;
                firstTier.SetState(firstTier.entries[i], HogManager.EntryState.Shadow);

                for (int j = 0; j < secondTier.entries.Length; j++)
                {
                    SpawnPrompt(serial, secondTier.entries[j], "Prefab/Effect/effect014_Item_Enchant", 1469f, 1049f);
                    serial++;
                }
            }

            yield return null;
        }

        serial = confirmedSerial;

        for (int k = 1; k < thirdTier.entries.Length; k++)
        {
            ShowPrompt(serial, thirdTier.entries[k], "MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER", 1093f, 1891f);
            thirdTier.SetVisibility(thirdTier.entries[k], HogManager.EntryState.Obscured);
            serial++;

            yield return null;
        }

        thirdTier.Refresh();
        SetShadowPromptTimer(939f);
        promptCallback = new PromptCallback(OnShadowPromptConfirmed);
    }
}
