// Starts the game on the Menu scene and reads the host's commands, one a line, from standard input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Launch();
        string line;
        while (!Player.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Host.Command(line);
        }
    }
}
