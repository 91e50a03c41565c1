// The captions' lookup of the name panel: the game's text table.
public static class UILookupTable
{
	public static TextTable Instance { get { return Main.gGlobal.texts; } }
}
