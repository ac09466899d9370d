/*
 * Plays the game from text: Main loads scene 0, then prints Report before and after each
 * standard-input line. Play turns a line's keys, frame count, mouse X and button name into Input
 * state and PlayerLoop frames; Report lists time scale, cursor and each active root object's
 * position and facing.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Load(0);
        Console.Write(Report());
        for (string line; (line = Console.ReadLine()) != null; Console.Write(Report()))
            Play(line);
    }

    public static void Play(string line)
    {
        int frames = 1;
        string click = null;
        foreach (string token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (token.StartsWith("MouseX="))
                Input.mouseX = float.Parse(token[7..], CultureInfo.InvariantCulture);
            else if (token.StartsWith("Click="))
                click = token[6..];
            else if (int.TryParse(token, out int number))
                frames = number;
            else
                Input.pressed.Add(Enum.Parse<KeyCode>(token));
        }
        // Keys count as held for every frame but as pressed only in the first; "30 W" holds W for
        // 30 frames.
        Input.held.UnionWith(Input.pressed);
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame();
            Input.pressed.Clear();
        }
        Input.held.Clear();
        Input.mouseX = 0;
        if (click != null)
            GameObject.Find(click).GetComponent<Button>().onClick.Invoke();
    }

    public static string Report() =>
        $"time scale {Time.timeScale}, cursor {(Cursor.visible ? "shown" : "hidden")}\n" + string.Concat(GameObject.scene
            .Where(o => o.activeSelf && o.transform.parent == null)
            .Select(o => $"  {o.name} at {o.transform.position:F2} facing {o.transform.forward:F2}\n"));
}
