// The start: lays out the game's objects, runs its first frame, then carries out the player's
// commands from standard input, one a line, until the input ends or the game quits.
using System;
using UnityEngine;

Host.Start();
string line;
while (!Application.quit && (line = Console.ReadLine()) != null)
	Console.Write(Host.Do(line));
