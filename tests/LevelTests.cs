/*
 * Plays level scenes through the command runner inherited from Play and asserts on the text it
 * prints. Level(n) loads a level; Run executes commands in order (tap an object, set drive or
 * steer input, wait some seconds, show an object, read a pref) and returns their output, which the
 * tests match by substring. A shown object prints a line with its active state, position, heading
 * and scale, then one indented line per component. Drive and steer inputs stay set across later
 * commands and Run calls until changed.
 */
using Xunit;

/// <summary>A level scene: the objective dialog, the truck's tasks, the buttons and the end dialogs.</summary>
public class LevelTests : Play
{
    [Fact]
    public void TheLevelIsFrozenBehindTheObjectiveDialogUntilOk()
    {
        Level(1);
        // drive 1 is already set while the objective dialog is up, yet the loader stays at the
        // origin; the same input then carries it to z 5 within one second after OK.
        Assert.Contains("position (0.00, 0.00, 0.00)", Run("drive 1", "wait 1", "show loader"));
        Assert.Contains("Pausebutton inactive", Run("show Pausebutton"));
        Run("tap okButton", "wait 1");
        Assert.Contains("objectiveDialogue inactive", Run("show objectiveDialogue"));
        Assert.Contains("Pausebutton active", Run("show Pausebutton"));
        Assert.Contains("position (0.00, 0.00, 5.00)", Run("show loader"));
    }

    [Fact]
    public void TheLevelNameBannerSlidesInAndBack()
    {
        Level(1);
        Run("tap okButton", "wait 2.5");
        // Carriage returns are stripped so the expected "\n" matches the output on either line
        // ending; the exact x values pin the banner's place at 2.5 and 5.1 seconds after OK.
        Assert.Contains("Names active position (7.06, 420.00, 0.00) heading 0 scale (1.00, 1.00, 1.00)\n  SpriteRenderer sprite=l1", Run("show Names").Replace("\r", ""));
        Assert.Contains("position (20.90, 420.00, 0.00)", Run("wait 2.6", "show Names"));
    }

    [Fact]
    public void TheTimerCountsDownAndTimeUpShowsTheTimeAndScore()
    {
        Level(1);
        // The timer starts from 100, as the time-up score shows, so ten seconds leave 90.
        Assert.Contains("text=90", Run("tap okButton", "wait 10", "show TimerDisplay"));
        Run("wait 90", "wait 2");
        // 90 more seconds run the timer out and 2 more bring up the ThiefEscaped dialog, whose
        // score shows the full 100 seconds used, no money, and no Next button.
        Assert.Contains("Gamedialoge active position (400.00, 240.00, 1.00) heading 0 scale (1.00, 1.00, 1.00)\n  SpriteRenderer sprite=ThiefEscaped", Run("show Gamedialoge").Replace("\r", ""));
        Assert.Contains("text=100 Sec", Run("show TimeScore"));
        Assert.Contains("text=0", Run("show MoneyScore"));
        Assert.Contains("Nextbutton inactive", Run("show Nextbutton"));
    }

    [Fact]
    public void PauseStopsSteeringAndMutesTheListenerUntilResume()
    {
        Level(1);
        // steer 1 is given while paused, so the heading must stay 0 and the camera's AudioListener
        // be disabled.
        Run("tap okButton", "tap Pausebutton", "steer 1", "wait 1");
        Assert.Contains("PauseDialoge active", Run("show PauseDialoge"));
        Assert.Contains("AudioListener enabled=False", Run("show Main Camera"));
        Assert.Contains("heading 0 ", Run("show loader"));
        Run("tap ResumeButton", "wait 1");
        Assert.Contains("PauseDialoge inactive", Run("show PauseDialoge"));
        Assert.Contains("AudioListener enabled=True", Run("show Main Camera"));
        // The steer input set during the pause still holds, so one second after Resume the loader
        // has turned to heading 45.
        Assert.Contains("heading 45 ", Run("show loader"));
    }

    [Fact]
    public void MainMenuAndRestartWorkFromThePauseDialog()
    {
        Level(1);
        // Going to the main menu loads scene 0 and leaves the rateus pref at 1.
        Assert.Contains("scene 0", Run("tap okButton", "tap Pausebutton", "tap MainMenu"));
        Assert.Contains("rateus = 1", Run("prefs rateus"));
        Level(1);
        string output = Run("tap okButton", "tap Pausebutton", "tap Restart");
        Assert.Contains("ad: show Unity Ads video", output);
        // Restart reloads level 1, which these tests see as scene 2, after the ad output; Next
        // goes on to scene 3.
        Assert.Contains("scene 2", output);
    }

    [Fact]
    public void MainMenuAndRestartWorkFromTheGameOverDialog()
    {
        Level(1);
        // Reversing for five seconds reaches the game-over dialog, whose restart button reloads
        // scene 2.
        Run("tap okButton", "drive -1", "wait 5");
        Assert.Contains("scene 2", Run("tap RestartGameDailog"));
        // The reloaded level is played again from its objective dialog before its main-menu button
        // is tapped.
        Run("tap okButton", "wait 5");
        Assert.Contains("scene 0", Run("tap Mainmenudialog"));
    }

    [Fact]
    public void GarbageIsPickedUpOnContact()
    {
        Level(1);
        // Two seconds forward reach the garbage: the truck counts as loaded and the garbage loses
        // its Rigidbody.
        Run("tap okButton", "drive 1", "wait 2");
        Assert.Contains("isLoaded=True", Run("show loader"));
        Assert.DoesNotContain("Rigidbody", Run("show garbage"));
        Assert.Contains("cambutton active", Run("show cambutton"));
        Assert.Contains("liftButton active", Run("show liftButton"));
        // The arrow turns to heading 180 and aims at the garbage area, the way drive -1 reaches it
        // in the other tests.
        Assert.Contains("heading 180 scale (1.00, 1.00, 1.00)\n  lookat enabled=True target=garbage area", Run("show errow").Replace("\r", ""));
    }

    [Fact]
    public void CameraButtonTogglesTheSideCamera()
    {
        Level(1);
        // The camera button is only active once the garbage is loaded, so the truck first drives
        // to it.
        Run("tap okButton", "drive 1", "wait 2", "tap cambutton");
        Assert.Contains("sideCamera active", Run("show sideCamera"));
        Assert.Contains("sideCamera inactive", Run("tap cambutton", "show sideCamera"));
    }

    [Fact]
    public void LiftAndDropPlayTheTrucksAnimations()
    {
        Level(1);
        Run("tap okButton", "drive 1", "wait 2", "tap liftButton");
        // Lifting plays the "up" animation and hides the lift button; the drop button then plays
        // "drop".
        Assert.Contains("Animation enabled=True playing=up", Run("show loader"));
        Assert.Contains("liftButton inactive", Run("show liftButton"));
        Assert.Contains("Animation enabled=True playing=drop", Run("tap dropButton", "show loader"));
    }

    [Fact]
    public void TheSirenToggles()
    {
        Level(1);
        Run("tap okButton", "tap Siren");
        // UiCamera carries two AudioSources; the siren taps switch the second one off and back on
        // while the first stays enabled.
        Assert.Contains("AudioSource enabled=True\n  AudioSource enabled=False", Run("show UiCamera").Replace("\r", ""));
        Assert.Contains("AudioSource enabled=True\n  AudioSource enabled=True", Run("tap Siren", "show UiCamera").Replace("\r", ""));
    }

    [Fact]
    public void TheLoadedTruckWinsAtTheGarbageArea()
    {
        Level(1);
        // The win pays 1000, raises the levels pref to 2 and stores Score 1000, and the Next
        // button becomes active.
        string output = Win();
        Assert.Contains("sound win", output);
        Assert.Contains("Gamedialoge active", Run("show Gamedialoge"));
        Assert.Contains("text=1000", Run("show MoneyScore"));
        Assert.Contains("levels = 2", Run("prefs levels"));
        Assert.Contains("Score = 1000", Run("prefs Score"));
        Assert.Contains("Nextbutton active", Run("show Nextbutton"));
        Assert.Contains("scene 3", Run("tap Nextbutton"));
    }

    [Fact]
    public void AnEmptyTruckAtTheGarbageAreaShowsTheCivilianDialogAndBrakes()
    {
        Level(1);
        // Reversing empty into the garbage area within three seconds plays the fail sound.
        Assert.Contains("sound fail", Run("tap okButton", "drive -1", "wait 3"));
        string stopped = Run("show loader");
        Assert.Contains("sprite=civilianKilled", Run("wait 2", "show Gamedialoge"));
        Assert.Contains("levels = 1", Run("prefs levels"));
        // drive -1 is still set, so an identical loader line two seconds later shows the truck was
        // stopped; the levels pref also stays 1.
        Assert.Equal(stopped, Run("show loader"));
    }

    [Fact]
    public void ThreeHurdlesWin()
    {
        Level(1);
        // Two seconds of steering, then straight driving; the game must not end in the next four
        // seconds but must within the following three, and it counts as a win.
        Run("tap okButton", "steer 1", "wait 2", "steer 0", "drive 1");
        Assert.DoesNotContain("Game Over", Run("wait 4"));
        Assert.Contains("Game Over", Run("wait 3"));
        Assert.Contains("Gamedialoge active", Run("wait 2", "show Gamedialoge"));
        Assert.Contains("levels = 2", Run("prefs levels"));
    }

    [Fact]
    public void TheCraneFacingTheDumperHandsItOver()
    {
        Level(2);
        // In level 2 the crane is shown after one second of steering and hidden a second later.
        Assert.Contains("Crane active", Run("tap okButton", "steer 1", "wait 1", "show Crane"));
        Run("wait 1");
        Assert.Contains("Crane inactive", Run("show Crane"));
        // After the hand-over the dumper is no longer kinematic, drives as a trailer, and the main
        // camera follows it at distance 14 and height 5.
        Assert.Contains("Rigidbody isKinematic=False\n  CarController enabled=True isTrailer=True", Run("show dumper").Replace("\r", ""));
        Assert.Contains("SmoothFollow enabled=True target=dumper distance=14 height=5", Run("show Main Camera"));
    }

    [Fact]
    public void TheSnowHeapMovesOnlyNearTheTurningPloughAndKeepsItsHeight()
    {
        Level(1);
        Run("tap okButton", "drive 1", "wait 1");
        // One second in, the heap still sits at z 25 with scale (6, 2, 2) and a kinematic
        // Rigidbody.
        Assert.Contains("snow heap active position (0.00, 0.00, 25.00) heading 0 scale (6.00, 2.00, 2.00)\n  BoxCollider\n  Rigidbody isKinematic=True", Run("show snow heap").Replace("\r", ""));
        Assert.Contains("bars inactive", Run("show bars"));
        Run("wait 4.5");
        Assert.Contains("bars active", Run("show bars"));
        // After 5.5 seconds in all the bars show, the heap has turned non-kinematic and moved, and
        // its scale, and so its height, is unchanged.
        Assert.Contains("scale (6.00, 2.00, 2.00)\n  BoxCollider\n  Rigidbody isKinematic=False", Run("show snow heap").Replace("\r", ""));
        Assert.DoesNotContain("position (0.00, 0.00, 25.00)", Run("show snow heap"));
        // Half a second after stopping, the heap is kinematic again, and a further second leaves
        // its printout identical.
        string parked = Run("drive 0", "wait 0.5", "show snow heap");
        Assert.Contains("isKinematic=True", parked);
        Assert.Equal(parked, Run("wait 1", "show snow heap"));
    }

    [Fact]
    public void TheSirenLightFlashes()
    {
        Level(1);
        Run("tap okButton");
        // Samples 0.2, 0.7 and 1.2 seconds after OK alternate active, inactive, active.
        Assert.Contains("sirenLight active", Run("wait 0.2", "show sirenLight"));
        Assert.Contains("sirenLight inactive", Run("wait 0.5", "show sirenLight"));
        Assert.Contains("sirenLight active", Run("wait 0.5", "show sirenLight"));
    }
}
