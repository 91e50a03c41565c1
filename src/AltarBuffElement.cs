using UnityEngine;

// A buff of the guild altar's page: its marks (picked, available, unlocked, on, open) and the
// click that picks it.
public class AltarBuffElement : MonoBehaviour
{
	public int index;
	public UISprite selected, available, unlocked, enabledMark, opened;

	public void SetSelected(bool value) { selected.enabled = value; }
	public void SetAvailable(bool value) { available.enabled = value; }
	public void SetUnlocked(bool value) { unlocked.enabled = value; }
	public void SetEnabled(bool value) { enabledMark.enabled = value; }
	public void SetOpened(bool value) { opened.enabled = value; }

	void OnClick()
	{
		GetComponentInParent<PageGuildAltar>().PickBuff(index);
	}
}
