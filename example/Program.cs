/*
 * The start: plays the host's part. It loads the scene Splash on a screen of WIDTHxHEIGHT (the
 * optional second argument, 720x1280 if none), then reads one command a line from
 * standard input (see Host.Run) and stops at the end of input or when the game quits.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string[] screen = (args.Length > 1 ? args[1] : "720x1280").Split('x');
        Host.Start(args.Length > 0 ? args[0] : "persistent", int.Parse(screen[0]), int.Parse(screen[1]));
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Host.Run(line);
    }
}
