// The player's avatar as the server sends it, with its picture's file.
public class AvatarInfo : Player
{
	public string atlasFilename = "";
}
