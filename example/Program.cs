// Starts the game and plays the lines of standard input, one line a frame, printing the scene
// after each. A number given as the argument seeds the spawn points.
using System;

var game = new Game(args.Length > 0 ? int.Parse(args[0]) : null);
for (string line; (line = Console.ReadLine()) != null;)
    Console.Write(game.Run(line));
