using System;

// The start: builds the scene, then runs the player loop on the input lines.
Host.Start();
Host.Run(Console.In, Console.Out);
