// The engine's part: builds the scene in code, plays frames from typed mouse input and prints them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Round order: indexes 0 and 1 hold the level prefabs, and index 2 holds a bare End object
    /// with no components.
    /// </summary>
    public static GameObject[] Rounds;
    /// <summary>
    /// Objects that have already been sent Start. HashSet.Add returns true only the first time, so
    /// each object gets Start once.
    /// </summary>
    static HashSet<GameObject> started;

    public static void Main()
    {
        Scene();
        // An empty line splits to one empty word, so neither button flag is set, and this frame
        // only starts the initial objects.
        Frame("");
        for (string line; (line = Console.ReadLine()) != null;) Frame(line);
    }

    public static void Scene()
    {
        // Resets all static state so the scene can be rebuilt from scratch.
        GameObject.live.Clear();
        controller.round = 0;
        started = new();
        // Must come before the Level calls, because each Rand keeps this array reference and sees
        // the slots that are filled later.
        Rounds = new GameObject[3];
        Rounds[0] = Level("Lvl1");
        Rounds[1] = Level("Lvl2");
        Rounds[2] = new GameObject { name = "End" };
        var camera = new GameObject { name = "Main Camera" };
        camera.AddComponent<controller>();
        var particle = new GameObject { name = "Particle System", tag = "Partical" };
        particle.AddComponent<ParticleEmitter>();
        var menu = new GameObject { name = "Menu" };
        menu.AddComponent<Animator>();
        var start = menu.AddComponent<Menu>();
        start.Lvl1 = Rounds[0];
        start.a = new GUIStyle();
        GameObject.live.AddRange(new[] { camera, particle, menu });
    }

    // A round's prefab: tile i at home, (i % 6, i / 6).
    static GameObject Level(string name)
    {
        var level = new GameObject { name = name };
        level.AddComponent<Animator>();
        var rand = level.AddComponent<Rand>();
        rand.Rounds = Rounds;
        // 24 tiles in six columns and four rows, with tile 7 (H) at (1, 1). The four Rand lists
        // get one entry per tile, so their indexes line up.
        for (int i = 0; i < 24; i++)
        {
            var tile = new GameObject { name = ((char)('A' + i)).ToString() };
            tile.transform.position = new Vector3(i % 6, i / 6, 0);
            tile.AddComponent<SpriteRenderer>();
            tile.AddComponent<Collider2D>();
            level.children.Add(tile);
            rand.RanGO.Add(tile);
            rand.pos.Add(default);
            rand.idiot.Add(null);
        }
        return level;
    }

    public static void Frame(string line)
    {
        var words = line.Split(' ');
        Input.down = words[0] == "down";
        Input.up = words[0] == "up";
        // Coordinates come only with three words, so a bare line keeps the previous mouse
        // position.
        if (words.Length == 3) Input.mousePosition = new Vector3(int.Parse(words[1]), int.Parse(words[2]), 0);
        // Objects that go live during this frame's messages are not in this snapshot, so they
        // first get Start on the next frame.
        var objects = GameObject.live.ToList();
        // The End clip's event.
        var ending = objects.Where(g => g.GetComponent<Animator>()?.GetBool("End") == true).ToList();
        foreach (var g in objects.Where(started.Add)) g.SendMessage("Start");
        foreach (var g in objects) g.SendMessage("Update");
        foreach (var g in objects) g.SendMessage("OnGUI");
        foreach (var g in ending) g.SendMessage("EndRound");

        bool burst = GameObject.FindGameObjectWithTag("Partical").particleEmitter.emit;
        var names = GameObject.live.Where(g => g.GetComponent<Collider2D>() == null).Select(g => g.name);
        Console.WriteLine(string.Join(", ", names) + (burst ? " burst" : ""));
        // Rows go from 3 down to 0, so a higher y prints higher up.
        for (int row = 3; row >= 0; row--)
            Console.WriteLine(string.Concat(Enumerable.Range(0, 6).Select(column => Tile(column, row))));
    }

    static string Tile(int column, int row)
    {
        var tile = Physics2D.Raycast(new Vector2(column, row), Vector2.zero).collider?.gameObject;
        if (tile == null) return ".";
        // A tile tinted (255, 200, 200) prints in lower case, so a held A shows as a. Empty cells
        // print a dot.
        return tile.GetComponent<SpriteRenderer>().color == new Color32(255, 200, 200, 255) ? tile.name.ToLower() : tile.name;
    }
}
