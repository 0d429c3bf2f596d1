// Starts the game as the Unity player would (build index 0) and reads one host command a line
// from standard input until it ends.
using System;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { Host.Run(line); }
            catch (Exception e) { UnityEngine.Engine.Print("host: " + e.Message); }
        }
    }
}
