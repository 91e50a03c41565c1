using System;

// Plays Unity's part: builds the scene, then runs the player loop on input lines.
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
}
