using System;

// What happens to the player's partners, for the screens that show one.
public static class _FakeData
{
	public static class Partner
	{
		public static event Action OnAddToFormEvent, OnRemoveFromFormEvent, OnStrengthenEvent, OnArousePartnerConfirmEvent;
	}
}
