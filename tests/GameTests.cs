/*
 * Plays scripted lines through Program.Play and matches the resulting Report against regular
 * expressions. LinesShow resets the time scale and loads a scene first; the facts then play more
 * lines, relying on the static scene list and Input state carrying over between calls.
 */
using UnityEngine;
using Xunit;
using static Program;

public class GameTests
{
    static void Shows(string pattern, params string[] lines)
    {
        foreach (string line in lines)
            Play(line);
        // The (?s) flag lets . cross newlines, so one pattern can span several report lines.
        Assert.Matches("(?s)" + pattern, Report());
    }

    [Theory]
    [InlineData(0, "Player at.*Car 1 at", "Click=Play")]
    [InlineData(1, "time scale 0, cursor shown.*Pause Menu.*Player at <0.00, 0.00, 0.00>", "Escape", "30 W")]
    [InlineData(1, "time scale 1, cursor hidden(?!.*Pause)", "Escape", "Escape")]
    [InlineData(1, "Player at <0.20, 0.00, 2.40>.*Camera at <0.20, 2.00, -2.60> facing <0.21, 0.00, 0.98>.*Marker at <0.00, 3.00, 20.00> facing <0.01, -0.17, -0.99>", "60 W", "10 LeftShift S", "10 LeftControl D", "10 MouseX=1")]
    [InlineData(1, "Player at <0.00, 0.84, 0.00>.*Camera at <0.00, 2.00, -5.00>", "Space", "60", "Space", "10 Space")]
    public void LinesShow(int scene, string pattern, params string[] lines)
    {
        // timeScale is static and a pause case leaves it at 0, so it is reset before each load.
        Time.timeScale = 1;
        Scenes.Load(scene);
        Shows(pattern, lines);
    }

    [Fact]
    public void CarDrivesSteersAndBrakes()
    {
        LinesShow(1, "^(?!.*Player).*Car 0 at <2.00, 0.00, 7.53>.*Car Camera 0", "F", "80 W", "F", "50 W");
        Play("10 W D");
        Transform car = GameObject.Find("Car 0").transform;
        Transform frontWheel = GameObject.scene.FindAll(o => o.name == "Wheel Mesh")[2].transform;
        // Checks the front wheel mesh faces 30 degrees off the car's forward (cos 30° ≈ 0.866) to
        // three decimals, matching maxTurnAngle.
        Assert.Equal(MathF.Cos(MathF.PI / 6), Vector3.Dot(frontWheel.forward, car.forward), 3);
        Shows("Car Camera 0 at <2.91, 3.00, 0.94> facing <0.07, -0.32, 0.95>.*Car 1 at <-10.00, 0.00, 6.00>", "100 Space");
    }

    [Fact]
    public void FGetsInWhenThePlayerUpdatesFirst()
    {
        LinesShow(1, "");
        // Reversing the list reverses the run order of behaviours on different objects with equal
        // execution order.
        GameObject.scene.Reverse();
        Shows("^(?!.*Player).*Car Camera 0", "80 W", "F");
    }

    [Fact]
    public void FInACarGetsOutAtTheExitPointUnlessUnderground()
    {
        LinesShow(1, "^(?!.*Car Camera).*Player at <0.00, 1.00, 8.25>.*Player Camera", "80 W", "F", "50 W", "100 Space", "F W D");
        Shows("Car 0 at <2.00, 0.00, 8.31>", "50");
        Play("F");
        GameObject.Find("Exit Point").transform.position = default;
        Shows("Player at <0.00, 0.00, 8.25>", "F");
        Assert.Equal(-1, GameObject.Find("Scene Manager").GetComponent<SceneManagerD>().currActive);
    }
}
