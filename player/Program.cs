// The game's start: `dotnet run --project player [-- SCENE]` builds SCENE (menu by default) and
// plays it from commands typed one a line, until the input ends or the game quits.
using System;
using UnityEngine;

class Program
{
    static void Main(string[] args)
    {
        Player.Start(args.Length > 0 ? args[0] : "menu");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Player.Command(line);
        }
    }
}
