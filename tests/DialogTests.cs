/*
 * Checks the game's OnGUI dialogs on a 1280x720 screen: each test shows a dialog, taps points of
 * its 800x480 layout one frame at a time, and asserts which events fired, in what order, and
 * whether the dialog is still shown. Tap hands the dialog's OnGUI to the Caller script, sets the
 * tap and runs one Engine frame, so the buttons are checked during that frame's GUI pass. Handlers
 * append to a string or bump a counter, so both the order and any repeated or missing event show
 * in one assertion.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The OnGUI dialogs, called from a script's OnGUI as a caller would; a tap on a button raises its event or hides the dialog.</summary>
public class DialogTests
{
    /// <summary>
    /// Its OnGUI forwards to whichever dialog's OnGUI the last Tap stored, so the dialog runs
    /// inside a script's GUI pass as it would in the game.
    /// </summary>
    class Caller : MonoBehaviour
    {
        public Action gui;

        void OnGUI()
        {
            gui();
        }
    }

    readonly Caller caller;

    public DialogTests()
    {
        // xUnit builds a new instance for each test, so every test starts from its own
        // Engine.Reset with a 1280x720 screen, against which the layout scale below is checked.
        Engine.Reset(1280, 720);
        caller = new GameObject("caller").AddComponent<Caller>();
    }

    // A frame with a tap just inside the button placed at (x, y) of the 800x480 layout.
    void Tap(Action onGui, float x, float y)
    {
        caller.gui = onGui;
        // Input y counts up from the bottom while GUI y counts down from the top, so y is flipped;
        // the 2-pixel offsets land the tap just inside the button's top-left corner. For (205,
        // 240): getX gives 328 and getY 360, so Input gets (330, 358), which GUI.Button reads back
        // as (330, 362).
        Input.Tap(Utils.getX(x) + 2, Screen.height - Utils.getY(y) - 2);
        Engine.Frame();
    }

    [Fact]
    public void UtilsScalesTheLayoutToTheScreen()
    {
        Assert.Equal(640f, Utils.getX(400), 3);
        Assert.Equal(360f, Utils.getY(240), 3);
    }

    [Fact]
    public void GamePauseDialog()
    {
        GamePauseDialog dialog = new GamePauseDialog();
        string clicked = "";
        dialog.Button_MainMenu_OnClick += () => clicked += "menu ";
        dialog.Button_Restart_OnClick += () => clicked += "restart ";
        dialog.Button_Resume_OnClick += () => clicked += "resume ";
        // Tapped before Show: the expected string holds "menu" once, so this tap must raise
        // nothing.
        Tap(dialog.OnGUI, 205, 240);
        dialog.Show();
        Tap(dialog.OnGUI, 205, 240);
        Tap(dialog.OnGUI, 335, 240);
        Tap(dialog.OnGUI, 470, 240);
        Assert.Equal("menu restart resume ", clicked);
    }

    [Fact]
    public void LevelLockedDialog()
    {
        LevelLockedDialog dialog = new LevelLockedDialog();
        int clicks = 0;
        dialog.sound_click += () => clicks++;
        dialog.Show();
        Tap(dialog.OnGUI, 350, 280);
        Assert.Equal(1, clicks);
        Assert.False(dialog.isShown);
    }

    [Fact]
    public void NoCoinsDialog()
    {
        NoCoinsDialog dialog = new NoCoinsDialog();
        string clicked = "";
        dialog.NoCoins_Button_Morecoins_OnClick += () => clicked += "more ";
        dialog.NoCoins_Button_Later_OnClick += () => clicked += "later ";
        dialog.Show();
        // Both buttons raise their events, yet the dialog is expected to stay shown afterwards.
        Tap(dialog.OnGUI, 440, 305);
        Tap(dialog.OnGUI, 210, 305);
        Assert.Equal("more later ", clicked);
        Assert.True(dialog.isShown);
    }

    [Fact]
    public void NotEnoughCashDialog()
    {
        NotEnoughCashDialog dialog = new NotEnoughCashDialog();
        int clicks = 0;
        dialog.NoCash_Button_Ok_OnClick += () => clicks++;
        dialog.Show();
        Tap(dialog.OnGUI, 400 - 50, 260);
        Assert.Equal(1, clicks);
        Assert.False(dialog.isShown);
    }

    [Fact]
    public void NotEnoughCoinsDialog()
    {
        NotEnoughCoinsDialog dialog = new NotEnoughCoinsDialog();
        dialog.Show();
        // A tap away from the button leaves the dialog shown; only the second tap hides it.
        Tap(dialog.OnGUI, 200, 305);
        Assert.True(dialog.isShown);
        Tap(dialog.OnGUI, 400 - 50, 305);
        Assert.False(dialog.isShown);
    }

    [Fact]
    public void RateUsDialog()
    {
        RateUsDialog dialog = new RateUsDialog();
        string clicked = "";
        dialog.RateUs_Button_Sure_OnClick += () => clicked += "sure ";
        dialog.RateUs_Button_Later_OnClick += () => clicked += "later ";
        dialog.Show();
        Tap(dialog.OnGUI, 230, 270);
        Tap(dialog.OnGUI, 420, 270);
        Assert.Equal("sure later ", clicked);
    }

    [Fact]
    public void UnlockCarDialog()
    {
        UnlockCarDialog dialog = new UnlockCarDialog();
        string clicked = "";
        dialog.UnlockCar_Yes_OnClick += () => clicked += "yes ";
        dialog.UnlockCar_No_OnClick += () => clicked += "no ";
        dialog.Show();
        Tap(dialog.OnGUI, 450, 270);
        Tap(dialog.OnGUI, 240, 270);
        Assert.Equal("yes no ", clicked);
    }

    [Fact]
    public void ControlHelp()
    {
        control_help help = new control_help();
        int clicks = 0;
        help.button_ok += () => clicks++;
        help.showed();
        Tap(help.OnGUI, 450, 305);
        Assert.Equal(1, clicks);
        // After notshow the same tap must not raise button_ok again, so the count stays 1.
        help.notshow();
        Tap(help.OnGUI, 450, 305);
        Assert.Equal(1, clicks);
    }
}
