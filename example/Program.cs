// Plays the engine's part: loads the game's first level, then takes commands from standard input, one a line.
using System;
using UnityEngine;

Console.Write(Commands.Begin());
string line;
while (!EngineHost.quit && (line = Console.ReadLine()) != null)
{
    Console.Write(Commands.Run(line));
}
if (EngineHost.quit) Console.WriteLine("The game quit.");
