// Starts the game in the "Garage" scene and runs the typed commands, one a line, until the
// input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            try
            {
                Host.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e);
            }
        }
    }
}
