// The host: builds the scene, runs one frame at start and one after each command from standard
// input, and prints what the game logs and what show renders.
using System;
using UnityEngine;

Scene.Build();
Engine.Frame(1 / 30f);
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
{
    try
    {
        Commands.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine((e.InnerException ?? e).Message);
    }
    Engine.Frame(1 / 30f);
}
