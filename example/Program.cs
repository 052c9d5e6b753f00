// The start: the engine loads the first scene, Splash; then each line of standard input is a command
// (Host.help), until the input ends or the game quits.
using System;
using UnityEngine;

Scenes.RegisterAll();
Engine.Load("Splash");
Debug.Log(Host.help);
Engine.FlushLog();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    try
    {
        Host.Run(line);
    }
    catch (Exception e)
    {
        Debug.Log("cannot run '" + line + "': " + e.Message + "; " + Host.help);
    }
    Engine.FlushLog();
}
