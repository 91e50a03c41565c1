// The guild war's settings; defData gives its messages from the text table.
public class GVG
{
	public GUILD_WAR_INFO defData = new GUILD_WAR_INFO();

	public class GUILD_WAR_INFO
	{
		public string GetMessage(string key)
		{
			return Main.gGlobal.texts.GetText(key);
		}
	}
}
