/*
 * Drives the main menu and the level selection through the Play base class, which starts the host,
 * sends it tap, key, wait, show and prefs commands, and returns what the game printed since the
 * last read. Each test begins with Start or Level, so the scene and the output buffer are fresh.
 * Some tests write PlayerPrefs directly before tapping, to stand in for a saved state. Assertions
 * only look for substrings, so extra printed lines never fail a test.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu and the level selection.</summary>
public class MenuTests : Play
{
    [Fact]
    public void MenuStartsTheServicesAndTestLogsAllButThree()
    {
        string output = Start();
        Assert.Contains("flurry: start session " + AdNetworkID_Android.FLURRY_ID, output);
        Assert.Contains("android: com.unity.exitdialog.MainActivity.CreateExitDialog()", output);
        // Carriage returns are stripped so the check holds for both line endings; the log must
        // show 0, 1 and 2 followed directly by 4 and 5, with no 3 between.
        Assert.Contains("0\n1\n2\n4\n5\n", output.Replace("\r", ""));
    }

    [Fact]
    public void PlayOpensTheLevelSelection()
    {
        Start();
        Assert.Contains("scene 1", Run("tap PlayButton"));
    }

    [Fact]
    public void FeedBackCallsTheEmailComposer()
    {
        Start();
        Assert.Contains("android: com.oas.emailcompose.EmailActivity.sendEmail(" + AdNetworkID_Android.EMAIL_SUBJECT, Run("tap FeedBack"));
    }

    [Fact]
    public void MoreAppsOpensItsPage()
    {
        Start();
        Assert.Contains("open " + AdNetworkID_Android.MORE_APPS_URL, Run("tap MoreApps"));
    }

    [Fact]
    public void BackKeyShowsTheExitDialog()
    {
        Start();
        string output = Run("key escape");
        Assert.Contains("ad: AdMob interstitial", output);
        Assert.Contains("android: com.unity.exitdialog.MainActivity.ShowExitDialog()", output);
    }

    [Fact]
    public void QuittingEndsTheAnalyticsSession()
    {
        Start();
        Host.Quit();
        Assert.Contains("flurry: end session", Take());
    }

    [Fact]
    public void TwoExitsFromALevelBringTheRateUsDialogAndYesOpensTheMarket()
    {
        Start();
        for (int exit = 0; exit < 2; exit++)
            Run("tap PlayButton", "tap level1", "tap okButton", "tap Pausebutton", "tap MainMenu");
        Assert.Contains("rateUsDialoge active", Run("show rateUsDialoge"));
        // While the dialog is up, Play must not load the level selection.
        Assert.DoesNotContain("scene 1", Run("tap PlayButton"));
        Assert.Contains("open market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, Run("tap yes"));
        // After Yes the count is stored as 3, the value that later keeps the dialog hidden.
        Assert.Contains("rateus = 3", Run("prefs rateus"));
        Assert.Contains("rateUsDialoge inactive", Run("show rateUsDialoge"));
    }

    [Fact]
    public void NoClosesTheRateUsDialog()
    {
        Start();
        PlayerPrefs.SetInt("rateus", 2);
        // The half-second wait matches the delay before Back reaches the menu, so No is tapped
        // only once the menu is loaded.
        Run("tap PlayButton", "tap Backbutton", "wait 0.5", "tap No");
        Assert.Contains("rateUsDialoge inactive", Run("show rateUsDialoge"));
        Assert.Contains("scene 1", Run("tap PlayButton"));
    }

    [Fact]
    public void RateUsCountStopsAtTwoAndThreeKeepsTheDialogAway()
    {
        Level(1);
        PlayerPrefs.SetInt("rateus", 2);
        Run("tap okButton", "tap Pausebutton", "tap MainMenu");
        Assert.Contains("rateUsDialoge active", Run("show rateUsDialoge"));
        // At 2 the dialog is shown and the count starts over at 0.
        Assert.Contains("rateus = 0", Run("prefs rateus"));

        Level(1);
        // At 3 the count is left alone and the dialog stays hidden.
        PlayerPrefs.SetInt("rateus", 3);
        Run("tap okButton", "tap Pausebutton", "tap MainMenu");
        Assert.Contains("rateus = 3", Run("prefs rateus"));
        Assert.Contains("rateUsDialoge inactive", Run("show rateUsDialoge"));
    }

    [Fact]
    public void MultiResolutionScriptsCorrectXOnAWideScreen()
    {
        Start("1280x720");
        // x times 480/800 times 1280/720: 400 becomes 426.67.
        Assert.Contains("PlayButton active position (426.67, 240.00, 0.00)", Run("show PlayButton"));
        // The width 853.33 equals 480 × 1280 ÷ 720, and z keeps its value of 10.
        Assert.Contains("background active position (426.67, 240.00, 10.00) heading 0 scale (853.33,", Run("show background"));
    }

    [Fact]
    public void ANewPlayerHasOnlyLevelOneUnlocked()
    {
        Start();
        Run("tap PlayButton");
        Assert.Contains("lock1 inactive", Run("show lock1"));
        Assert.Contains("lock2 active", Run("show lock2"));
        Assert.Contains("lock10 active", Run("show lock10"));
    }

    [Fact]
    public void ALockedLevelDoesNothing()
    {
        Start();
        Run("tap PlayButton");
        // Nothing named scene may be printed, even after a full second, which also rules out a
        // delayed load.
        Assert.DoesNotContain("scene", Run("tap level2", "wait 1"));
    }

    [Fact]
    public void AnUnlockedLevelIsSavedAndLoaded()
    {
        Start();
        PlayerPrefs.SetInt("levels", 3);
        Run("tap PlayButton");
        // The scene index is the level number plus one, and the chosen level is saved under the
        // level key.
        Assert.Contains("scene 4", Run("tap level3"));
        Assert.Contains("level = 3", Run("prefs level"));
    }

    [Fact]
    public void BackReturnsToTheMenuAfterHalfASecond()
    {
        Start();
        Run("tap PlayButton");
        Assert.DoesNotContain("scene 0", Run("tap Backbutton", "wait 0.4"));
        // The menu scene loads between 0.4 and 0.5 seconds after Back is tapped.
        Assert.Contains("scene 0", Run("wait 0.1"));
    }
}
