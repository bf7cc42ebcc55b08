/*
 * Drives the game through Moves.Do with the same typed moves a player would give, capturing the
 * console so that printed lines such as ad messages and "not on screen" replies can be asserted.
 * It then inspects live objects through GameObject.Find. Each test builds its screen with a load
 * move. The level list is registered again for each test, but GameManager and AdsHandler are
 * static singletons and keep their state for the whole run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The Unity stand-in's scene, clock and GameManager are global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays typed moves through the example's reader and scenes.</summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so this runs before each one; Register clears the
    /// list first, so repeating it never adds duplicate levels.
    /// </summary>
    public GameTests() => Scenes.Register();

    /// <summary>
    /// Console output is redirected for this call only; the returned text holds every line printed
    /// by these moves, including level changes, errors and ad messages.
    /// </summary>
    static string Play(params string[] moves)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string move in moves)
            Moves.Do(move);
        return output.ToString();
    }

    /// <summary>
    /// Find skips inactive objects, so asking for one that is not on screen throws and fails the
    /// test.
    /// </summary>
    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    static bool On(string button) => GameObject.Find(button).GetComponent<tk2dButton>().enabled;

    static float Alpha(string sprite) => GameObject.Find(sprite).GetComponent<tk2dSprite>().color.a;

    /// <summary>
    /// Keeps only the names that are active right now, in the order given, so the result can be
    /// compared with an exact array.
    /// </summary>
    static string[] Shown(params string[] names) => names.Where(n => GameObject.Find(n) != null).ToArray();

    [Fact]
    public void MenuTurnsAboutMinusZAndDropsTheTruck()
    {
        Play("load 0", "wait 1.125");
        Assert.InRange(GameObject.Find("wheel").transform.eulerAngles.z, 268, 272);
        Play("wait 3.375");
        float z = GameObject.Find("wheel").transform.eulerAngles.z;
        Assert.True(z < 0.5f || z > 359.5f, "one whole turn, z " + z);
        // The last argument is a precision of 3 decimal places, not a tolerance.
        Assert.Equal(7.48f, At("truck").y, 3);
    }

    [Fact]
    public void SelectionSwapsTheTrucksAndAChoiceOpensTheRepair()
    {
        // "wait 0.1" runs 6 frames, enough for the screen's Start to run and show its ad.
        Assert.Contains("interstitial", Play("load 1", "wait 0.1"));
        Assert.Contains("char2 is not on screen", Play("click char2"));
        // The trailing 2 is passed to Char_S as an int argument.
        Play("send selection Char_S 2");
        Assert.Equal(new[] { "char2", "back" }, Shown("char1", "char2", "back", "forward"));
        Play("send selection Char_S 3");
        Assert.Equal(new[] { "char2", "back" }, Shown("char1", "char2", "back", "forward"));
        Play("send selection Char_S 1");
        Assert.Equal(new[] { "char1", "forward" }, Shown("char1", "char2", "back", "forward"));

        // A shown interstitial is spent: opening the screen again shows none until one is requested.
        Assert.DoesNotContain("interstitial", Play("load 1", "wait 0.1"));
        Play("click char1");
        GameManager game = GameManager.Instance;
        Assert.True(game.char1 && game.truck1 && !game.char2 && !game.truck2);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void RepairOfEitherTruckEndsOnLevel3(int truck)
    {
        // The theory runs once for each truck; the click on btn2 before any tool is used checks
        // that it does nothing yet.
        Play("load 1", "send selection Char_S " + truck, "click char" + truck, "click btn2", "wait 1.1");
        Assert.Equal(new[] { "truck" + truck }, Shown("truck1", "truck2"));
        Assert.Equal(12, At("btn2tool").x);

        // The drop point (6, 4) is more than 1.5 units from the truck at (0, 0), so the tool stays
        // where it is dropped and btn2 stays disabled.
        Play("click btn1", "wait 1.1", "drag btn1tool 6 4", "wait 1.1");
        Assert.Equal(new Vector3(6, 4), At("btn1tool"));
        Assert.False(On("btn2"));
        Play("drag btn1tool 0 0", "wait 1.1");
        Assert.True(On("btn2"));
        Play("click btn2", "wait 1.1", "drag btn2tool 0 0", "wait 1.1");
        Assert.True(On("btn3"));

        Assert.False(On("btn4"));
        // 12 seconds are 720 frames.
        Assert.Contains("video ad", Play("click btn3", "wait 12"));
        Assert.True(On("btn4"));
        for (int i = 1; i <= 3; i++)
        {
            Assert.True(Alpha("weld" + i) <= 0);
            Assert.Equal("truck" + truck, GameObject.Find("spark" + i).transform.parent.name);
        }

        // The pump does nothing on a tyre that is not the current one.
        Play("click btn4", "wait 1.1", "drag btn4tool 0 -2", "wait 1");
        Assert.Equal(1, Alpha("tyre2inflat"));
        // The tyres sit at x -3, 0 and 3, so the tool is dropped on each in turn.
        Play("drag btn4tool -3 -2", "wait 6", "drag btn4tool 0 -2", "wait 6", "drag btn4tool 3 -2", "wait 7.2");
        Assert.True(On("btn5"));
        Play("click btn5", "wait 1.1", "drag btn5tool -2 1.5", "wait 6", "drag btn5tool 0 1.5", "wait 6", "drag btn5tool 2 1.5", "wait 7.2");
        Assert.True(On("btn6"));
        for (int i = 1; i <= 3; i++)
            Assert.True(Alpha("tyre" + i + "inflat") <= 0 && Alpha("scratch" + i) <= 0);

        Play("click btn6", "wait 2.2", "click fuelhandle", "wait 6");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void OneTapOfEscapeGoesOneScreenBack()
    {
        Play("load 1", "click char1", "key Escape", "wait 0.5");
        Assert.Equal(1, Application.loadedLevel);
        Play("key Escape", "wait 0.5");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PumpStaysUntilTheThirdTyreIsFull()
    {
        Play("load 1", "click char1", "click btn1", "wait 1.1", "drag btn1tool 0 0", "wait 1.1", "click btn2", "wait 1.1", "drag btn2tool 0 0", "wait 1.1", "click btn3", "wait 12");
        Play("click btn4", "wait 1.1", "drag btn4tool -3 -2", "wait 6", "drag btn4tool 0 -2", "wait 7.2");
        // After the second tyre the pump remains at the tyre it filled, and btn5 stays off until
        // the third tyre is full.
        Assert.Equal(0, At("btn4tool").x);
        Assert.False(On("btn5"));
        Play("drag btn4tool 3 -2", "wait 7.2");
        Assert.Equal(-9, At("btn4tool").x);
        Assert.True(On("btn5"));
    }
}
