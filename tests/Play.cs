using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one per process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the start does: the levels it registers, fed its commands.
static class Play
{
    // The program's first start, with nothing saved and the scripts' statics as a new process has them.
    public static string Start()
    {
        // PlayerPrefs and the statics outlive a test in this process, so both are reset here.
        PlayerPrefs.DeleteAll();
        globalFunctions.accelerator = false;
        return Commands.Begin();
    }

    // The commands in turn; the screen after the last.
    public static string Run(params string[] commands) => commands.Select(Commands.Run).ToList().Last();

    // From the menu through the garage: the car bought when it is locked, then raced.
    public static void Race(string play, int car = 0)
    {
        Run("click " + play, "wait 1");
        for (int i = 0; i < car; i++) Run("click nextCar");
        // A locked car takes two selectCar clicks: one buys it, one races it; without the price in
        // the bank it stays locked and the check below fails.
        if (!garageFunctions.unlocked) Run("click selectCar");
        Run("click selectCar", "wait 1");
        Assert.Equal(PlayerPrefs.GetString("level"), EngineHost.level);
    }

    // Each command in turn, its screen showing what is expected.
    public static void Expect(params (string command, string screen)[] steps)
    {
        foreach ((string command, string screen) in steps) Assert.Contains(screen, Run(command));
    }

    public static Transform Player => GameObject.Find("Player").transform;

    // Holds the arrow towards x until the player's car is there.
    public static void SteerTo(float x)
    {
        // Frames are the distance over one frame's turn, rounded: 1.1 at a factor of 1 is 33
        // frames.
        float frames = Math.Abs(x - Player.position.x) / (garage.turnspeedCof / 30);
        Run($"hold {(x < Player.position.x ? "LeftArrow" : "RightArrow")} {Math.Round(frames)}");
    }

    // In One Gap: into the first van's lane, until the game is over.
    public static void CrashIntoAVan()
    {
        SteerTo(GameObject.Find("traffic1").transform.position.x);
        // 600 frames bound the wait for the crash.
        Until(() => EngineHost.level == "GameOver", 600);
    }

    // Plays frames until the condition holds, at most the given number.
    public static void Until(Func<bool> condition, int frames = 4000)
    {
        // The condition is checked again afterwards, so running out of frames fails the test.
        for (int i = 0; i < frames && !condition(); i++) EngineHost.Frame();
        Assert.True(condition());
    }
}
