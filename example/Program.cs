using System;
using UnityEngine;

// Starts the first scene, or the one named, as the editor would, then runs the commands typed on
// standard input, one a line, until its end (see Shell).
Scenes.Register();
EngineHost.Load(args.Length > 0 ? args[0] : Scenes.First);
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Shell.Run(line);
}
