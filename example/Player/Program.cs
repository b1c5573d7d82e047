// The host example: does what the Unity player does for the game's scripts. It loads scene 0,
// runs frames, and then reads one command a line from standard input (see Host.Execute).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadNow(0);
        Engine.Run(0.1f);
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            try { Host.Execute(line); }
            catch (Exception e) { Console.WriteLine("! " + e.Message); }
        }
    }
}
