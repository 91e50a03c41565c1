// The texts under the name that the battle result reads them by.
public static class TextManager
{
	public static TextTable getInst()
	{
		return Main.gGlobal.texts;
	}
}
