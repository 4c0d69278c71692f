/*
 * Checks the event helpers, the colour extensions, pausing, and how the crosshair keeps a name
 * through a brief glance away. Listeners write to the shared calls list, and tests compare it
 * against the expected order. The pause tests reuse Pause, which opens the menu with Escape and
 * checks that state before the test resumes or exits.
 */
using System.Collections.Generic;
using JALNEDOR.Extensions;
using JALNEDOR.Utils;
using JALNEDOR.Utils.Events;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class UtilsTests : SceneTest
{
    /// <summary>
    /// xUnit creates a new instance of the test class for each test, so this list starts empty
    /// every time.
    /// </summary>
    private readonly List<string> calls = new List<string>();

    /// <summary>
    /// Invokes the events in the order 0, 1, 2, 3, which fixes the order of entries in calls.
    /// </summary>
    private void InvokeAll(EventX event0, EventX<int> event1, EventX<int, int> event2, EventX<int, int, int> event3)
    {
        event0.Invoke(); event1.Invoke(1); event2.Invoke(1, 2); event3.Invoke(1, 2, 3);
    }

    [Fact]
    public void ListenersRunOnInvokeUntilRemoved()
    {
        Callback zero = () => calls.Add("0");
        Callback<int> one = a => calls.Add("1:" + a);
        // Strings concatenate left to right, so (1, 2) gives "2:12", not a sum.
        Callback<int, int> two = (a, b) => calls.Add("2:" + a + b);
        Callback<int, int, int> three = (a, b, c) => calls.Add("3:" + a + b + c);
        EventX event0 = new EventX();
        EventX<int> event1 = new EventX<int>();
        EventX<int, int> event2 = new EventX<int, int>();
        EventX<int, int, int> event3 = new EventX<int, int, int>();
        // zero is added twice and the first invoke records "0" twice, so duplicates are kept;
        // removing it twice leaves nothing, and the second InvokeAll adds no entries.
        event0 += zero; event0 += zero; event1 += one; event2 += two; event3 += three;
        InvokeAll(event0, event1, event2, event3);
        event0 -= zero; event0 -= zero; event1 -= one; event2 -= two; event3 -= three;
        InvokeAll(event0, event1, event2, event3);

        Assert.Equal(new[] { "0", "0", "1:1", "2:12", "3:123" }, calls);
    }

    [Fact]
    public void OnceListenersRunOnce()
    {
        // AddOnce returns the event, so it is created and subscribed in one expression; the second
        // InvokeAll must add nothing.
        var event0 = new EventX().AddOnce(() => calls.Add("0"));
        var event1 = new EventX<int>().AddOnce(a => calls.Add("1:" + a));
        var event2 = new EventX<int, int>().AddOnce((a, b) => calls.Add("2:" + a + b));
        var event3 = new EventX<int, int, int>().AddOnce((a, b, c) => calls.Add("3:" + a + b + c));
        InvokeAll(event0, event1, event2, event3);
        InvokeAll(event0, event1, event2, event3);

        Assert.Equal(new[] { "0", "1:1", "2:12", "3:123" }, calls);
    }

    [Fact]
    public void ColorGivesAlphaHsvAndHsl()
    {
        // SetA changes only alpha, as the equality below shows.
        var color = new Color(0.8f, 0.2f, 0.4f).SetA(0.3f);
        HSV hsv = color.GetHSV();
        HSL hsl = color.ToHSL();
        Assert.Equal(new Color(0.8f, 0.2f, 0.4f, 0.3f), color);
        // For (0.8, 0.2, 0.4): max 0.8, min 0.2, range 0.6; V = 0.8, S = 0.6 / 0.8 = 0.75, L =
        // 0.5, HSL S = 0.6 / (1 − |2·0.5 − 1|) = 0.6, and the hue (0.2 − 0.4) / 0.6 = −1/3,
        // wrapped by 6 and divided by 6, is about 0.944.
        Assert.Equal(new[] { 0.944f, 0.75f, 0.8f, 0.944f, 0.6f, 0.5f }, new[] { hsv.h, hsv.s, hsv.v, hsl.h, hsl.s, hsl.l }, (a, b) => System.Math.Abs(a - b) < 0.001f);
        // A grey has max equal to min, so both saturations are expected to be 0.
        Assert.Equal(0f, new Color(0.5f, 0.5f, 0.5f).GetHSV().s + new Color(0.5f, 0.5f, 0.5f).ToHSL().s);
    }

    [Fact]
    public void ColorLerpsAndRandomizes()
    {
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), ColorExtensions.Lerp(Color.black, Color.white, 0.5f));
        // A t outside 0..1 is expected to clamp to the end colours.
        Assert.Equal(Color.white, ColorExtensions.Lerp(Color.black, Color.white, 2f));
        Assert.Equal(Color.black, ColorExtensions.Lerp(Color.black, Color.white, -1f));
        for (int i = 0; i < 50; i++)
        {
            // Fifty draws from white with 0.7 must keep every channel between 0.7 and 1.
            var random = Color.white.MakeRandomColor(0.7f);
            Assert.All(new[] { random.r, random.g, random.b }, c => Assert.InRange(c, 0.7f, 1f));
        }
    }

    /// <summary>
    /// Escape pressed in a game with a pause menu.
    /// </summary>
    private static UIPauseMenu Pause()
    {
        var menu = Add<UIPauseMenu>("Pause menu", false);
        Add<PauseManager>("Pause").pauseMenu = menu.gameObject;
        // The menu starts inactive and the cursor hidden, so the assert shows that Escape turned
        // both on and stopped time.
        CursorManager.IsCursorVisible = false;
        StandIn.Frame(0.1f, KeyCode.Escape);
        Assert.True(Time.timeScale == 0 && menu.gameObject.activeSelf && Cursor.visible);
        return menu;
    }

    [Fact]
    public void ResumeGameAfterEscapeRunsTimeAndHidesMenuAndCursor()
    {
        var menu = Pause();
        menu.ResumeGame();

        Assert.Equal(1f, Time.timeScale);
        Assert.False(menu.gameObject.activeSelf || Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void ExitGameLoadsTheMainMenuWithTimeRunning()
    {
        Add<GameManager>("Game");
        // Pause leaves timeScale at 0, so this checks that ExitGame sets it back to 1 while
        // loading MainMenu.
        Pause().ExitGame();

        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LookingAwayAndBackKeepsTheName()
    {
        var crosshair = Crosshair(out var eye);
        StandIn.Frame(0.1f);
        // The eye looks away for only 0.05 s before it turns back to the product.
        eye.transform.LookAt(Vector3.up);
        StandIn.Frame(0.05f);
        eye.transform.LookAt(new Vector3(0, 0, 1));
        StandIn.Frame(0.05f);
        StandIn.Frame(0.2f);

        // The name is expected to survive the glance; GameTests checks that it clears after 0.15 s
        // away.
        Assert.Equal("Apple", crosshair.itemNameText.text);
    }
}
