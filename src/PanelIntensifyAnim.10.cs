/*
 * Coroutine that waits the given delay, then activates set1LevelMaxGO if the main card's partner
 * or item data meets a level cap.
 */
using System.Collections;
using UnityEngine;

public partial class PanelIntensifyAnim : MonoBehaviour
{
	private IEnumerator ShowLevelMaxAfterDelay(float delay)
	{
		// Conditions are read when the wait ends, so changes to state during the delay affect the
		// result.
		yield return new WaitForSeconds(delay);
		if (animState != 5)
		{
			if (animType == 0)
			{
				if (mainCard.partnerInfo != null && mainCard.partnerInfo.m_PreivewCardData != null)
				{
					// Above 3 (e.g. 4), the star level only needs to reach chenMaxStarLv; at 3 or
					// below it must equal chendSkillLv exactly.
					if (mainCard.partnerInfo.m_PreivewCardData.chendFallingStarLv > 3u)
					{
						if (mainCard.partnerInfo.fallingStarLevel >= mainCard.partnerInfo.chenMaxStarLv)
						{
							set1LevelMaxGO.SetActive(true);
						}
					}
					else if (mainCard.partnerInfo.m_PreivewCardData.chendSkillLv == mainCard.partnerInfo.fallingStarLevel)
					{
						set1LevelMaxGO.SetActive(true);
					}
				}
				// Checked independently of the partner branch, so either one can activate the
				// object; nothing here deactivates it.
				if (mainCard.ItemInfo != null && mainCard.ItemInfo.m_pPutItemInfo != null && mainCard.ItemInfo.m_pPutItemInfo.nLevel == mainCard.ItemInfo.chenMaxLevel)
				{
					set1LevelMaxGO.SetActive(true);
				}
			}
		}
	}
}
