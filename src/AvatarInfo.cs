// The player's avatar as the server sends it.
public class AvatarInfo : Player
{
}
