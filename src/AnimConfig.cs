// The animations' prefabs: each kind's folder under Anim/, and the path of a file in it.
public class AnimConfig
{
	public Entry guildWar = new Entry("GuildWar");

	public class Entry
	{
		string folder;

		public Entry(string folder)
		{
			this.folder = folder;
		}

		public string GetPath(string extension) { return "Anim/" + folder + extension; }
		public string GetName(string name) { return "Anim/" + folder + "/" + name; }
	}
}
