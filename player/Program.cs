// The start: runs the sign-in scene frame by frame and takes a person's commands from the console.
using System;
using StandIn;
using UnityEngine;

public static class Player
{
    const string Help = "Commands: type username|password <text>, press <button label>, choose <school>,\n"
        + "          language arabic|english, quit (close the window), help";

    static void Main()
    {
        UnityEngine.Debug.Console = false;
        var scene = new SignInScene();
        Host.Frames(2);
        Console.WriteLine(Help + "\n\n" + scene.Screen());
        string line;
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            string[] field = rest.Split(' ', 2);
            bool done = words[0].ToLowerInvariant() switch
            {
                "type" => scene.Type(field[0], field.Length > 1 ? field[1] : ""),
                "press" => scene.Press(rest),
                "choose" => scene.Choose(rest),
                "language" => Do(() => scene.menu.isArabic = rest.ToLowerInvariant() != "english"),
                "quit" => Do(Application.Quit),
                _ => false,
            };
            if (!done)
            {
                Console.WriteLine(words[0] == "" || words[0] == "help" ? Help : "Not understood, or not on screen: " + line + "\n" + Help);
                continue;
            }
            // The command ran a frame; then the frames the scripts wait for (a sign-in request fails a frame after it is sent).
            string shown = scene.Screen();
            Console.WriteLine((Console.IsInputRedirected ? "> " + line + "\n" : "") + shown);
            Host.Seconds(0.5f);
            if (scene.Screen() != shown) Console.WriteLine(scene.Screen());
        }
        if (Application.HasQuit) Console.WriteLine("The application closed.");
    }

    static bool Do(Action action)
    {
        action();
        return true;
    }
}
