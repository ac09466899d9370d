using UnityEngine;
using Xunit;

public class GameTests
{
    static Transform Find(string name) => GameObject.Find(name)?.transform;

    static Transform Level(params string[] lines)
    {
        Scenes.Load(1);
        foreach (string line in lines)
            Program.Play(line);
        return Find("Player");
    }

    [Fact]
    public void PlayButtonLoadsTheLevel()
    {
        Scenes.Load(0);
        Program.Play("Click=Play");
        Assert.Contains("  Car 1 at", Program.Report());
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Transform player = Level("Escape", "30 W");
        Assert.Equal((0, true, 0), (Time.timeScale, Cursor.visible, player.position.Z));
        Assert.NotNull(Find("Pause Menu"));
        Program.Play("Escape");
        Assert.Equal((1, false, null), (Time.timeScale, Cursor.visible, Find("Pause Menu")));
    }

    [Fact]
    public void PlayerWalksRunsAndCrouches()
    {
        Transform player = Level("60 W");
        Assert.Equal(3.6f, player.position.Z, 3);
        Program.Play("10 LeftShift S");
        Assert.Equal(2.4f, player.position.Z, 3);
        Program.Play("10 LeftControl D");
        Assert.Equal(0.2f, player.position.X, 3);
    }

    [Fact]
    public void PlayerCameraKeepsItsOffsetAndTurnsWithTheMouse()
    {
        Transform player = Level("20 A", "10 MouseX=1");
        Transform camera = Find("Player Camera");
        Assert.Equal(new Vector3(0, 2, -5), camera.position - player.position);
        Assert.Equal(MathF.Sin(12 * MathF.PI / 180), camera.forward.X, 3);
    }

    [Fact]
    public void MarkerFacesThePlayer()
    {
        Transform player = Level("40 D W");
        Transform marker = Find("Marker");
        Assert.True(Vector3.Distance(Vector3.Normalize(player.position - marker.position), marker.forward) < 0.001f);
    }
}
