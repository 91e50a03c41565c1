using System;

// The start: builds the scene (logging in as the account that the arguments name, if any), then
// runs the player loop on the input lines.
if (args.Length == 2)
{
	Scene.loginName = args[0];
	Scene.password = args[1];
}
Host.Start();
Host.Run(Console.In, Console.Out);
