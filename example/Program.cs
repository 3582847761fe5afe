// The host: loads the first scene (an index or a name, 0 by default) and runs one typed command a
// line until the input ends or the game quits.
using System;
using UnityEngine;

Scenes.Register();
Engine.Load(args.Length == 0 ? 0 : int.TryParse(args[0], out int index) ? index : Engine.scenes.FindIndex(s => s.name == args[0]));
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    try
    {
        Commands.Do(line);
    }
    catch (Exception e)
    {
        Console.Error.WriteLine("cannot do \"" + line + "\": " + e.Message);
    }
}
