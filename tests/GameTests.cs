/*
 * Each test builds objects through the example's Program methods, runs frames with Engine.Run and
 * checks fields or the captured console text. The constructor runs before every test, emptying the
 * scene and resetting the level clock. AudioSettings.dspTime is never reset, so the audio test
 * measures its stop times from a start that it records.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that xunit runs the tests one at a time: the engine's state is static.
public class GameTests
{
    private readonly StringWriter output = new();

    public GameTests()
    {
        SceneManager.LoadScene("test");
        // Redirecting after LoadScene keeps its "loading scene test" line out of the captured
        // text.
        Console.SetOut(output);
    }

    [Fact]
    public void IntroBringsTheMammothTurnsItAndLoadsHome()
    {
        var intro = Program.Intro();
        var camera = Camera.main;

        Engine.Run(0.5f);
        Assert.Equal(900, intro.mamut.localPosition.z);
        Assert.Equal(Color.clear, intro.text.color);

        Engine.Run(10.5f);
        Assert.Equal(new Vector3(0, -1.41f, 0), intro.mamut.localPosition);
        Assert.Equal(new Vector3(0, 90, 0), intro.mamut.localEulerAngles);
        Assert.Equal(Color.white, intro.text.color);
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 1), camera.backgroundColor);
        Assert.EndsWith("loading scene home1\n", output.ToString());
    }

    [Fact]
    public void FramesFollowTimeAndWrap()
    {
        var (image, _, _) = Program.Game(3);
        // Game has already run one frame; 0.25 seconds add 16 more.
        Engine.Run(0.25f);
        Assert.Equal("sprite 3", image.sprite.name);
        Engine.Run(0.125f);
        Assert.Equal("sprite 0", image.sprite.name);
    }

    [Fact]
    public void BackgroundMovesBySpeedAndWraps()
    {
        var (_, offset, _) = Program.Game(3);
        Engine.Run(3);
        float time = Time.timeSinceLevelLoad;
        // The offset is speed times elapsed time, wrapped at the 256 by 128 size of the tile
        // texture.
        Assert.Equal(new Vector2(100 * time % 256, 50 * time % 128), offset.anchoredPosition);
    }

    [Fact]
    public void ListenPlaysEachRecordingForItsLengthOverTheNoise()
    {
        var (_, _, controller) = Program.Game(3);
        controller.Listen();
        Engine.Run(Time.deltaTime);
        Assert.Equal($"listen turns: 0\nlongest time: 0\nnoise plays pink noise: volume 0.24, pitch 1\nnoise stops pink noise at {AudioSettings.dspTime}\n", output.ToString());

        foreach (var seconds in new[] { 2, 1 })
        {
            controller.Record();
            Engine.Run(seconds);
            controller.StopRecording();
            controller.NextTurn();
        }
        double start = AudioSettings.dspTime;
        controller.Listen();
        Engine.Run(3);
        // The backreferences tie each stop to its play by clip name: the 2-second take plays at
        // volume 0.15 and stops at start + 2, and the 1-second take plays at full volume and stops
        // at start + 1.
        Assert.Matches($"(?s)plays ([^:]+): volume 0.15,.+plays ([^:]+): volume 1,.+stops \\2 at {start + 1}.+stops \\1 at {start + 2}", output.ToString());
        Assert.Contains($"noise stops pink noise at {start + 2}", output.ToString());
    }

    [Fact]
    public void NextTurnEndsAtTheLastPlayerAndRestartGoesBack()
    {
        var (_, _, controller) = Program.Game(3);
        Assert.True(controller.NextTurn());
        Assert.False(controller.NextTurn());
        controller.RestartGame();
        Assert.Equal(0, controller.turn);
    }
}
