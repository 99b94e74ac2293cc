/*
 * The start: plays the host's part. It loads the scene Splash, then reads one command a line from
 * standard input (see Host.Run) and stops at the end of input or when the game quits.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "persistent");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Host.Run(line);
    }
}
