using UnityEngine;
using Xunit;
using static Program;

public class GameTests
{
    static SceneManagerD SceneManager => GameObject.Find("Scene Manager").GetComponent<SceneManagerD>();

    static void Shows(string pattern, params string[] lines)
    {
        foreach (string line in lines)
            Play(line);
        Assert.Matches("(?s)" + pattern, Report());
    }

    [Theory]
    [InlineData(0, "Player at.*Car 1 at", "Click=Play")]
    [InlineData(1, "time scale 0, cursor shown.*Pause Menu.*Player at <0.00, 0.00, 0.00>", "Escape", "30 W")]
    [InlineData(1, "time scale 1, cursor hidden(?!.*Pause)", "Escape", "Escape")]
    [InlineData(1, "Player at <0.20, 0.00, 2.40>", "60 W", "10 LeftShift S", "10 LeftControl D")]
    [InlineData(1, "Camera at <-1.20, 2.00, -5.00> facing <0.21, 0.00, 0.98>", "20 A", "10 MouseX=1")]
    [InlineData(1, "Player at <2.40, 0.00, 2.40>.*Marker at <0.00, 3.00, 20.00> facing <0.13, -0.17, -0.98>", "40 D W")]
    [InlineData(1, "Player at <0.00, 0.84, 0.00>.*Camera at <0.00, 2.00, -5.00>", "Space", "10 Space")]
    [InlineData(1, "Player at <0.00, 0.10, 0.00>", "Space", "60", "Space")]
    [InlineData(1, "^(?!.*Player).*Car 0 at <2.00, 0.00, 6.07>.*Car Camera 0", "F", "80 W", "F", "10 W")]
    [InlineData(1, "Car 0 at <2.00, 0.00, 8.25>.*Car Camera 0 at <2.00, 3.00, 0.25> facing <0.00, -0.32, 0.95>", "80 W", "F", "50 W", "100 Space", "100")]
    public void LinesShow(int scene, string pattern, params string[] lines)
    {
        Time.timeScale = 1;
        Scenes.Load(scene);
        Shows(pattern, lines);
    }

    [Fact]
    public void CarDrivesSteersAndBrakes()
    {
        LinesShow(1, "Car 0 at <2.00, 0.00, 7.53>", "80 W", "F", "50 W");
        Play("10 W D");
        Transform car = GameObject.Find("Car 0").transform;
        Transform frontWheel = GameObject.scene.FindAll(o => o.name == "Wheel Mesh")[2].transform;
        Assert.Equal(MathF.Cos(MathF.PI / 6), Vector3.Dot(frontWheel.forward, car.forward), 3);
        Assert.True(car.forward.X > 0);
        Shows("Car 1 at <-10.00, 0.00, 6.00>", "100 Space");
        Assert.Equal(Vector3.Zero, car.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void FInACarGetsOutAtTheExitPointUnlessUnderground()
    {
        LinesShow(1, "^(?!.*Car Camera).*Player at <0.00, 1.00, 8.25>.*Player Camera", "80 W", "F", "50 W", "100 Space", "F");
        Play("F");
        SceneManager.spawnTrans[0].position = default;
        StringWriter output = new();
        Console.SetOut(output);
        Shows("Player at <0.00, 1.00, 8.25>", "F");
        Assert.Equal(("Cant GetOut", -1), (output.ToString().Trim(), SceneManager.currActive));
    }
}
