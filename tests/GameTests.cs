/*
 * Each test plays the game from its menu through the Play helpers, which feed lines to Commands
 * and return the screen text, then checks that text, PlayerPrefs and the public statics of the
 * game's scripts. Every test opens with Play.Start, which wipes PlayerPrefs and the accelerator
 * static and loads the menu again, because the engine and those statics last for the whole
 * process. Play.Race clicks through the garage, buying the chosen car when it is locked. A frame
 * is a sixtieth of a second of game time, so frame counts below stand for time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game, played through the start's levels and commands.
public class GameTests
{
    [Fact]
    public void MenuPutsMoneyInTheBankTurnsTheSoundOnAndOpensTheGarageForEachRace()
    {
        // Starting the menu leaves 1000 in the Bank, the price of the garage's first car.
        string screen = Play.Start();
        Assert.Equal(1000, PlayerPrefs.GetInt("Bank"));
        Assert.Contains("volume 1", screen);
        // Each click flips the sound, so a second click brings the volume back to 1.
        Assert.Contains("volume 0", Play.Run("click toggleAudio"));
        Assert.Contains("volume 1", Play.Run("click toggleAudio"));
        // The click's one frame is enough for the garage to replace the menu, and the race chosen
        // is saved under "level".
        Assert.StartsWith("[Garage]", Play.Run("click playClassic"));
        Assert.Equal("Classic", PlayerPrefs.GetString("level"));
        // The click left the game in the garage, so the menu is started again for the other race.
        Play.Start();
        Assert.StartsWith("[Garage]", Play.Run("click playOneGap"));
        Assert.Equal("OneGap", PlayerPrefs.GetString("level"));
        Play.Start();
        Play.Run("click clearData");
        Assert.False(PlayerPrefs.HasKey("Bank"));
        // quitGame sets EngineHost.quit, which also ends Program's input loop.
        Play.Run("click quitGame");
        Assert.True(EngineHost.quit);
    }

    /// <summary>
    /// The cars table lists the twelve cars in garage order, with their speed, handling and score
    /// texts exactly as the screen prints them, and their prices.
    /// </summary>
    [Fact]
    public void GarageShowsEachCarBuysItWhenTheBankHoldsItsPriceAndRacesTheChosenOne()
    {
        (string speed, string handling, string score, int price)[] cars =
        {
            ("100", "1", "1", 1000), ("110", "1.1", "1.5", 5000), ("120.00001", "1.2", "2", 10000), ("130", "1.3", "2.5", 20000),
            ("140", "1.4", "3", 50000), ("150", "1.5", "3.5", 80000), ("100", "1", "1.5", 5000), ("110", "1.1", "2", 10000),
            ("130", "1.3", "2.5", 20000), ("150", "1.5", "3", 40000), ("160", "1.6", "3.5", 80000), ("175", "1.7", "4", 250000),
        };
        Play.Start();
        // 250000 is the dearest car's price, so every car shows Unlock, and only the purchase
        // below drains the Bank.
        PlayerPrefs.SetInt("Bank", 250000);
        // Run returns the screen of its last command, here the one after a further frame in the
        // garage.
        string screen = Play.Run("click playClassic", "wait 1");
        for (int car = 0; car < cars.Length; car++)
        {
            if (car > 0) screen = Play.Run("click nextCar");
            // The five texts must appear together and in this order, since Screen lists each Text
            // in turn.
            Assert.Contains($"ChooseText: Unlock {cars[car].price} $\nBank: 250000 $\nSpeedText: Speed : {cars[car].speed} mph\n"
                + $"HandlingText: Handling : {cars[car].handling}X\nScoreText: Score : {cars[car].score}X\n", screen);
        }
        // From the twelfth car nextCar stays put, still showing its 4X score.
        Assert.Contains("Score : 4X", Play.Run("click nextCar"));
        Assert.Contains("Score : 3.5X", Play.Run("click prevCar"));

        // Back on the last car, 250000 buys it: 250000 - 250000 leaves the Bank at 0, and the text
        // turns to Choose.
        screen = Play.Run("click nextCar", "click selectCar");
        Assert.Contains("ChooseText: Choose\nBank: 0 $\n", screen);
        // The 80000 car cannot be bought with 0, so it stays locked and the game stays in the
        // garage.
        screen = Play.Run("click prevCar", "click selectCar");
        Assert.Contains("ChooseText: Unlock 80000 $\nBank: 0 $\n", screen);
        Assert.StartsWith("[Garage]", screen);

        // Choosing an owned car starts the race saved under "level", Classic here, after one
        // frame.
        Play.Run("click nextCar", "click selectCar", "wait 1");
        Assert.Equal("Classic", EngineHost.level);
        Assert.Contains("sprite japanConcept", Play.Run("show Player"));
        // For the 175 mph car speedCof is 1.75, its speed over 100.
        Assert.Equal(1.75f, garage.speedCof);
    }

    [Fact]
    public void ClassicCarSteersByArrowsButtonsAndTiltAndScoresByItsFigures()
    {
        Play.Start();
        // 5000 is the second car's price, so Race buys and races it; its handling is 1.1.
        PlayerPrefs.SetInt("Bank", 5000);
        Play.Race("playClassic", 1);
        // One frame of arrow steering moves the car handling / 30: 1.1 / 30, about 0.0367.
        float step = 1.1f / 30;
        Play.Run("hold LeftArrow 10");
        Assert.Equal(-10 * step, Play.Player.position.x, 3);
        // Each click plays a frame, so the car moves right on the down click's frame and the 19
        // waited ones, 20 steps in all, ending at +10 steps; by the up click's frame it has
        // stopped.
        Play.Run("click onPointerDownRight", "wait 19", "click onPointerUpRight");
        Assert.Equal(10 * step, Play.Player.position.x, 3);
        // controlButton switches steering to tilt; tilt commands play no frame, so only the 10
        // waited frames move the car, each by 0.6 / 20 * 1.1 = 0.033, which is 0.33 in all.
        Play.Run("click pauseButton", "click settingsButton", "click controlButton", "click resumeButton", "tilt 0.6", "wait 10", "tilt 0");
        Assert.Equal(10 * step + 10 * 0.6f / 20 * 1.1f, Play.Player.position.x, 3);

        float score = movescript.score, distance = movescript.distance;
        string screen = Play.Run("wait 60");
        // The car's score figure, 1.5, is added each frame: 90 over 60 frames.
        Assert.Equal(60 * 1.5f, movescript.score - score, 2);
        // Distance grows 0.75 * 1.1 a frame, the 1.1 matching the car's 110 mph: 49.5 over 60
        // frames.
        Assert.Equal(60 * 0.75f * 1.1f, movescript.distance - distance, 2);
        // The screen prints both cut to whole numbers.
        Assert.Contains($"Points: Points : {(int)movescript.score}\nDistance: Distance : {(int)movescript.distance} m\n", screen);
    }

    [Fact]
    public void ClassicTrafficComesDownTheLanesAndBackFromTheTopWhileAWallDoesNotEndTheRace()
    {
        Play.Start();
        Play.Race("playClassic");
        // SteerTo holds an arrow for the distance over turnspeedCof / 30 frames, rounded; at -1.1
        // the car touches one wall.
        Play.SteerTo(-1.1f);
        Assert.Equal(1, Play.Player.GetComponent<movescript>().touching);
        // Pushed further, to -1.65, it neither ends the race nor hides the car.
        Play.SteerTo(-1.65f);
        Assert.Equal("Classic", EngineHost.level);
        Assert.True(Play.Player.GetComponent<Renderer>().enabled);

        float[] lanes = { -0.66f, 0, 0.66f };
        GameObject[] traffic = { GameObject.Find("Trafic"), GameObject.Find("Trafic2"), GameObject.Find("Trafic3") };
        float[] last = traffic.Select(t => t.transform.position.y).ToArray();
        bool[] back = new bool[3];
        Play.Until(() =>
        {
            for (int i = 0; i < 3; i++)
            {
                // Every traffic car must be in one of the three lanes on every frame.
                Assert.Contains(traffic[i].transform.position.x, lanes);
                // A rise of more than 5 in one frame means the car went back to the top.
                back[i] |= traffic[i].transform.position.y > last[i] + 5;
                last[i] = traffic[i].transform.position.y;
            }
            // Until stops once all three have come back at least once, within 4000 frames.
            return back.All(b => b);
        });
        // At -1.65 the player is outside every lane, so no crash ends the race.
        Assert.Equal("Classic", EngineHost.level);
    }

    [Fact]
    public void ClassicCrashIntoTrafficExplodesBothAndEndsTheRaceASecondLater()
    {
        Play.Start();
        Play.Race("playClassic");
        GameObject[] traffic = { GameObject.Find("Trafic"), GameObject.Find("Trafic2"), GameObject.Find("Trafic3") };
        Play.SteerTo(traffic[0].transform.position.x);
        Play.Until(() => !Play.Player.GetComponent<Renderer>().enabled);
        Assert.Contains(traffic, t => !t.GetComponent<Renderer>().enabled);
        // Two explosions: the player's and the hit car's.
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType(typeof(Animator)).Cast<Animator>().Count(a => a.lastPlayed == "exp"));
        Assert.Equal("destroy", Play.Player.GetComponent<AudioSource>().lastPlayed.name);
        // At 60 frames a second, the game over comes 55 to 65 frames after the crash, about a
        // second.
        Assert.StartsWith("[Classic]", Play.Run("wait 55"));
        Assert.StartsWith("[GameOver]", Play.Run("wait 10"));
    }

    [Fact]
    public void OneGapVansLeaveOneLaneFreeThroughWhichTheRaceGoesOn()
    {
        Play.Start();
        Play.Race("playOneGap");
        Transform van1 = GameObject.Find("traffic1").transform, van2 = GameObject.Find("traffic2").transform;
        float[] lanes = { -0.63f, 0, 0.63f };
        // Single needs exactly one free lane, so the two vans must be in different lanes.
        Play.SteerTo(lanes.Single(x => x != van1.position.x && x != van2.position.x));
        Play.Until(() => van1.position.y < -6);
        Assert.Equal("OneGap", EngineHost.level);
        Assert.True(Play.Player.GetComponent<Renderer>().enabled);

        // Once van1 has come back above y 0, CrashIntoAVan steers into its lane.
        Play.Until(() => van1.position.y > 0);
        Play.CrashIntoAVan();
    }

    [Fact]
    public void PauseAndSettingsInBothRaces()
    {
        Play.Start();
        Play.Race("playClassic");
        // Pausing sets time 0 and volume 0. The first audio click turns the sound off, so resume
        // keeps volume 0; the second turns it back on, and this shows at once. controlButton sets
        // the accelerator and hides BtnCtrlCanvas, and adrenaline halves the time scale.
        Play.Expect(
            ("click pauseButton", "time 0 volume 0\ncanvases: PauseCanvas, BtnCtrlCanvas\n"),
            ("click settingsButton", "canvases: SettingsCanvas, BtnCtrlCanvas\n"),
            ("click audioButton", "volume 0"),
            ("click backButton", "canvases: PauseCanvas, BtnCtrlCanvas\n"),
            ("click resumeButton", "time 1 volume 0\ncanvases: Canvas, BtnCtrlCanvas\n"),
            ("hold Escape 1", "time 0 volume 0\ncanvases: Canvas, PauseCanvas, BtnCtrlCanvas\n"),
            ("click settingsButton", "canvases: Canvas, SettingsCanvas, BtnCtrlCanvas\n"),
            ("click audioButton", "volume 1"),
            ("click controlButton", "canvases: Canvas, PauseCanvas\n"),
            ("click resumeButton", "time 1 volume 1"),
            ("click adrenaline", "time 0.5"));
        Assert.Equal("accelerator", PlayerPrefs.GetString("control"));

        // Unlike Play.Start, Commands.Begin keeps PlayerPrefs and the accelerator static, so the
        // One Gap control button below switches from accelerator to buttons.
        Commands.Begin();
        Play.Race("playOneGap");
        Play.Expect(
            ("wait 1", "canvases: CanvasPauseButton\n"),
            ("click pauseOneGap", "time 0 volume 0\ncanvases: PauseCanvasOne\n"),
            ("click settingsOneGap", "canvases: SettingsCanvasOne\n"),
            ("click audioButtonOne", "volume 0"),
            ("click backOneGap", "canvases: PauseCanvasOne\n"),
            ("click resumeOneGap", "time 1 volume 0\ncanvases: CanvasPauseButton\n"),
            ("hold Escape 1", "time 0 volume 0\ncanvases: CanvasPauseButton, PauseCanvasOne\n"),
            ("click settingsOneGap", "canvases: CanvasPauseButton, SettingsCanvasOne\n"),
            ("click audioButtonOne", "volume 1"),
            ("click controlButtonOneGap", "canvases: CanvasPauseButton, PauseCanvasOne, BtnCtrlCanvasOne\n"),
            ("click resumeOneGap", "time 1 volume 1"));
        Assert.Equal("buttons", PlayerPrefs.GetString("control"));
    }

    [Fact]
    public void GameOverShowsTheRacePaysItIntoTheBankAndRetriesOrGoesToTheMenu()
    {
        Play.Start();
        Play.Race("playOneGap");
        // Race bought the first car with the menu's 1000, leaving the Bank at 0, so afterwards it
        // holds only the race's pay.
        Play.CrashIntoAVan();
        int points = (int)ongapmove.score, distance = (int)ongapmove.distance;
        Assert.Contains($"Points: Total points: {points}\nDistance: Distance: {distance} m\n", Play.Run("wait 1"));
        // Each part is divided by 20 on its own: 450 points and 130 m give 22 + 6 = 28.
        Assert.Equal(points / 20 + distance / 20, PlayerPrefs.GetInt("Bank"));

        Assert.StartsWith("[OneGap]", Play.Run("click retryLevel", "wait 1"));
        Play.CrashIntoAVan();
        // The menu replaces the game over screen within the click's one frame.
        Assert.StartsWith("[Main]", Play.Run("click goToMainScreen"));
    }

    // The rule the traffic rests on: three speed bands by distance, below 2000, 2000 to 4000, and beyond.
    [Fact]
    public void TrafficSpeedBandsByDistance()
    {
        Play.Start();
        Play.Race("playClassic");
        // This is the first CarSpawn in the level; randomSpeed is called directly with set
        // distances.
        CarSpawn spawn = (CarSpawn)UnityEngine.Object.FindObjectsOfType(typeof(CarSpawn))[0];
        // The pairs test both sides of the 2000 and 4000 band edges, and one point far beyond.
        foreach ((float distance, float slowest) in new[] { (0f, 0.01f), (1999.9f, 0.01f), (2000f, 0.03f), (3999.9f, 0.03f), (4000f, 0.05f), (9000f, 0.05f) })
        {
            spawn.randomSpeed(distance, spawn.trafic);
            spawn.randomSpeed(distance, spawn.trafic2);
            spawn.randomSpeed(distance, spawn.trafic3);
            foreach (float speed in new[] { spawn.randomspeed, spawn.randomspeed2, spawn.randomspeed3 })
            {
                // Each speed must lie between its band's lowest and just over 0.01 above it.
                Assert.InRange(speed, slowest, slowest + 0.0101f);
            }
        }
    }
}
