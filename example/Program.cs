using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Load(0);
        Console.Write(Report());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Play(line);
            Console.Write(Report());
        }
    }

    public static void Play(string line)
    {
        List<string> tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        if (tokens.Count > 0 && int.TryParse(tokens[0], out int frames))
            tokens.RemoveAt(0);
        else
            frames = 1;
        foreach (string token in tokens.Where(t => !t.Contains('=')))
            Input.pressed.Add(Enum.Parse<KeyCode>(token));
        Input.held.UnionWith(Input.pressed);
        Input.mouseX = float.Parse(tokens.Find(t => t.StartsWith("MouseX="))?[7..] ?? "0", CultureInfo.InvariantCulture);
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame();
            Input.pressed.Clear();
        }
        Input.held.Clear();
        string click = tokens.Find(t => t.StartsWith("Click="));
        if (click != null)
            GameObject.Find(click[6..]).GetComponent<Button>().onClick.Invoke();
    }

    public static string Report() =>
        $"time scale {Time.timeScale}, cursor {(Cursor.visible ? "shown" : "hidden")}\n" + string.Concat(GameObject.scene
            .Where(o => o.activeSelf && o.transform.parent == null)
            .Select(o => $"  {o.name} at {o.transform.position:F2} facing {o.transform.forward:F2}\n"));
}
