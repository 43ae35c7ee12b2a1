using System;
using UnityEngine;

public static class Program
{
    // Plays the scene of build index 0, or of the first argument, with the frame script on standard input.
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Begin(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            bool running = Engine.Run(line);
            Console.Write(Engine.Screen());
            if (!running)
            {
                break;
            }
        }
    }
}
