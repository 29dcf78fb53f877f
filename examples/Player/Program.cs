// The host's part: starts the stand-in engine with the PlayerPrefs file that the argument names, on
// the boot scene, and carries out typed commands: tap NAME, wait SECONDS, pause, show NAME, quit.
using System;
using System.Globalization;
using UnityEngine;

Engine.Echo = true;
Engine.Start (typeof (Initializer).Assembly, args.Length > 0 ? args[0] : "PlayerPrefs.txt");
string line;
while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
	string[] words = line.Trim ().Split (' ', 2);
	string argument = words.Length > 1 ? words[1].Trim () : string.Empty;
	switch (words[0]) {
	case "tap":
		Engine.Tap (argument);
		break;
	case "wait":
		Engine.Wait (float.Parse (argument, CultureInfo.InvariantCulture));
		break;
	case "pause":
		Engine.Pause ();
		break;
	case "show":
		Console.WriteLine (Engine.Show (argument));
		break;
	case "":
		break;
	default:
		Console.WriteLine ("error unknown command " + words[0]);
		break;
	}
}
