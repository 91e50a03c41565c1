/*
 * Checks login, account creation and the system panel by driving the host with text commands
 * ("click", "type", "show") and asserting on lines of the shown screen and on Main's static state.
 * Each test starts from a fresh scene through Host.Start or Scene.Build, and clears PlayerPrefs
 * first where saved switches or names matter.
 */
using UnityEngine;
using Xunit;

public class AccountTests
{
	const string Register = "Main/LoginWindow/PanelRegister/";

	/// <summary>
	/// Opens the register panel first, since the typed fields sit under PanelRegister, then returns
	/// the screen after confirming so callers can check the popup's message.
	/// </summary>
	static string CreateAccount(string loginName, string nickname)
	{
		Host.Execute("click ButtonRegister");
		Host.Execute("type " + Register + "LoginName " + loginName);
		Host.Execute("type " + Register + "Password pw");
		Host.Execute("type " + Register + "Nickname " + nickname);
		Host.Execute("click " + Register + "Confirm");
		return Host.Execute("show");
	}

	[Fact]
	public void LogInAtStartFillsThePlayerAndShowsIt()
	{
		Host.Start();
		Assert.Equal("Hero", Main.gPlayer.name);
		Assert.Same(Main.gPlayer, Main.gGlobal.ServerAvatarInfo_Instance);
		Assert.Equal(2, Main.gPlayer.ownerFriendList.Count);
		Assert.True(Main.GetServerTime() > 0);
		string screen = Host.Execute("show");
		Assert.Contains("UI Root/panelUpperInfoGO/Name: Hero", screen);
		Assert.Contains("UI Root/panelUpperInfoGO/Gold: 3400", screen);
		Assert.DoesNotContain("Main/WaitingPanel", screen);
	}

	[Fact]
	public void WrongPasswordIsRefusedWithTheCodesMessage()
	{
		Scene.Build();
		// The password is changed before the first player-loop step, so the start-up login uses
		// it, is refused and leaves the player's name empty.
		Object.FindObjectOfType<Main>().password = "wrong";
		PlayerLoop.Step();
		Assert.Equal("", Main.gPlayer.name);
		Assert.Contains("Main/PanelPopupMessage/Message: Wrong password.", Host.Execute("show"));
	}

	[Fact]
	public void RegisterPanelCreatesANewAccountAndRefusesATakenOrEmptyName()
	{
		PlayerPrefs.DeleteAll();
		Host.Start();
		Main.IsCreatingAccount = true;
		CreateAccount("newbie", "Newbie");
		Assert.False(Main.IsCreatingAccount);
		// The new login name is expected under this key as it stands, while the next key stays
		// empty.
		Assert.Equal("newbie", PlayerPrefs.GetString("Prefab/Effect/CardEffect/HolyLightEffect"));
		Assert.Equal("", PlayerPrefs.GetString("Prefab/UI/Panel share"));
		Assert.Contains("Main/PanelPopupMessage/Message: That login name is already taken.", CreateAccount("newbie", "Other"));
		Assert.Contains("Main/PanelPopupMessage/Message: That nickname is already taken.", CreateAccount("other", "Hero"));
		Assert.Contains("Main/PanelPopupMessage/Message: Enter a login name and a nickname.", CreateAccount("", "Nobody"));
		Host.Execute("click ButtonRegisterCancel");
		Assert.DoesNotContain("PanelRegister", Host.Execute("show"));
	}

	[Fact]
	public void SystemPanelKeepsSwitchesShowsTheAccountAndItsReplies()
	{
		PlayerPrefs.DeleteAll();
		Host.Start();
		const string system = "UI Root/panelSystemSettingGO/";
		Assert.Contains(system + "Music/Check", Host.Execute("show"));
		Host.Execute("click " + system + "Music");
		Assert.True(Main.IsMusicMute());
		// PlayerPrefs is not cleared before this second start, so the music switch turned off
		// above must still show unchecked while sound stays checked.
		Host.Start();
		Assert.DoesNotContain(system + "Music/Check", Host.Execute("show"));
		Assert.Contains(system + "Sound/Check", Host.Execute("show"));

		Host.Execute("click " + system + "ShowSystem");
		Assert.Contains(system + "SystemSetting/lblAccountID: 1001", Host.Execute("show"));
		Host.Execute("click " + system + "Convert");
		Host.Execute("click " + system + "Convert");
		Assert.Contains("Message: This account is already registered.", Host.Execute("show"));
		Main.netManager.CheckLogin("hero", "secret");
		Assert.Contains("Message: Logged in.", Host.Execute("show"));
		// 5000 is more than the 3400 gold shown at login, so this buy is refused, while 400 goes
		// through.
		Main.netManager.BuyItem(5000);
		Assert.Contains("Message: Not enough gold.", Host.Execute("show"));
		Main.netManager.BuyItem(400);
		Assert.Contains("Message: Bought.", Host.Execute("show"));
		Assert.Equal(1, Main.guestAcct);
	}
}
