/*
 * Drives the game through Program.Scene and Program.Frame, feeding mouse lines as a player would,
 * and checks the menu, tiles and round state. Round rebuilds the scene and releases at screen
 * (600, 450) to open Lvl1. It then runs one more frame so the level, which went live during that
 * frame, gets its Start, and returns Lvl1's 24 tiles. Mouse turns a world position into screen
 * pixels by the stub's factor of 100, so Home(7) = (1, 1) becomes "down 100 100".
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static, so all tests stay in this one class.
public class GameTests
{
    static bool Live(GameObject g) => GameObject.live.Contains(g);
    static Vector3 Home(int i) => new(i % 6, i / 6, 0);
    static void Mouse(string action, Vector3 p) => Program.Frame($"{action} {p.x * 100} {p.y * 100}");

    static GameObject[] Round()
    {
        Program.Scene();
        Program.Frame("up 600 450");
        Program.Frame("");
        return Program.Rounds[0].children.ToArray();
    }

    [Fact]
    public void StartButtonOpensLvl1()
    {
        Program.Scene();
        var menu = GameObject.live.Find(g => g.name == "Menu");
        Program.Frame("up 100 450");
        Assert.True(Live(menu));
        Program.Frame("up 600 450");
        Assert.False(Live(menu));
        Assert.True(Live(Program.Rounds[0]));
    }

    [Fact]
    public void RoundScattersTiles()
    {
        var tiles = Round();
        // The positions must be exactly the 24 home cells, so no tile is lost or stacked on
        // another.
        Assert.True(tiles.Select(t => t.transform.position).ToHashSet().SetEquals(Enumerable.Range(0, 24).Select(Home)));
        Assert.Contains(tiles, Live);
    }

    [Fact]
    public void ClickingOrDraggingSwapsTwoTiles()
    {
        var live = Round().Where(Live).ToArray();
        GameObject a = live[0], b = live[1], c = live[2], d = live[3];
        Vector3 pa = a.transform.position, pb = b.transform.position, pc = c.transform.position, pd = d.transform.position;
        var held = a.GetComponent<SpriteRenderer>();
        // A press at world (11, 8), where no tile lies, comes before the real clicks.
        Program.Frame("down 1100 800");
        Mouse("down", pa);
        Assert.Equal(new Color32(255, 200, 200, 255), held.color);
        Mouse("up", pa);
        Assert.Equal(pa, a.transform.position);
        Mouse("down", pb);
        // Click then click: pressing a second tile while one is held swaps their positions and
        // clears the held tint.
        Assert.Equal((pb, pa), (a.transform.position, b.transform.position));
        Assert.Equal(new Color32(255, 250, 250, 255), held.color);
        // Press then drag: pressing on c and releasing over d's cell swaps the two tiles.
        Mouse("down", pc);
        Mouse("up", pd);
        Assert.Equal((pd, pc), (c.transform.position, d.transform.position));
    }

    [Fact]
    public void SolvedRoundBurstsOnceAndOpensLvl2()
    {
        var tiles = Round();
        var emitter = GameObject.FindGameObjectWithTag("Partical").particleEmitter;
        for (int i = 0; i < 24; i++)
        {
            if (Live(tiles[i]))
            {
                Mouse("down", tiles[i].transform.position);
                Mouse("up", Home(i));
            }
            // After every move, any tile resting at its home cell must no longer be live.
            Assert.All(Enumerable.Range(0, 24), j => Assert.False(Live(tiles[j]) && tiles[j].transform.position == Home(j)));
        }
        // The burst is on during the frame that solves the round and is cleared by the next frame,
        // which also replaces Lvl1 with Lvl2.
        Assert.True(emitter.emit);
        Program.Frame("");
        Assert.False(emitter.emit);
        Assert.False(Live(Program.Rounds[0]));
        Assert.Equal(1, controller.round);
        Assert.True(Live(Program.Rounds[1]));
    }
}
