/*
 * Runs one gameplay level. On load it freezes time, slides the level-name sprite in and out, and
 * starts a countdown whose length comes from the current scene index. It then waits for the
 * objective OK button, which unfreezes time and enables the vehicle's Rotation. Each frame it
 * raycasts the mouse from Hcamera and handles clicks by comparing the hit collider with the
 * assigned button objects. GameOverMessage, called from outside, ends play: it stops the timer,
 * steering and cars and plays a sound, and two seconds later shows the result dialog with scores
 * taken from PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can read it without a reference; statics outlive scene loads, so
    /// Start resets both flags on every level load.
    /// </summary>
    public static bool isPaused;
    public static bool isGameover;
    /// <summary>
    /// Seconds allowed per level, indexed by scene index minus 2 in CreateTimer; the 20 entries
    /// cover scenes 2 to 21.
    /// </summary>
    public static int[] timePerLevel;
    RaycastHit hit;
    public Camera Hcamera;
    public GameObject Pausebutton, PauseDialoge, Gamedialoge, ResumeButton, MainMenu, Restart, Nextbutton;
    public GameObject RestartGameDailog, Mainmenudialog;
    public GameObject liftButton, dropButton,cambutton,sideCamera;
    public GameObject okButton;
    public GameObject objectiveDialogue;
    public Sprite ThiefEscaped,civilianKilled;
    public TextMesh MoneyScore, TimeScore;
    public AudioClip TouchSound, Fail, Win;

    /// <summary>
    /// Timer created on its own GameObject in CreateTimer; GameOverMessage and the result
    /// coroutines pause it.
    /// </summary>
    Timer t;
    /// <summary>
    /// Set by any recognised GameOverMessage case and cleared right after the interstitial request,
    /// so each call makes at most one request.
    /// </summary>
    bool showads;
    GameObject Siren;
    /// <summary>
    /// Toggle state for siren clicks: true means sirensource[1] is currently disabled.
    /// </summary>
    bool sirenPlayed;
    public AudioSource[] sirensource;
    AudioListener listener;
    SpriteRenderer Sp;

    public SmoothFollow smoothfollow;
    /// <summary>
    /// isLiftUp lets the lift animation play at most once; isCraneActive guards the one-time
    /// handover from crane to dumper in Update.
    /// </summary>
    bool isLiftUp,isSideCam,isCraneActive;
    public bool doLook;
    bool isLiftButton;

    void Start()
    {

        // Gameplay starts frozen until the objective dialog's OK button sets timeScale back to 1.
        Time.timeScale = 0f;
        Pausebutton.SetActive(false);
        // Only the vehicle this level uses has its Rotation turned off here; the OK handler turns
        // the same one back on.
        if (doLook)
        {
            GameObject.Find("Crane").GetComponent<Rotation>().enabled = false;
        }
        else
        {
            GameObject.Find("loader").GetComponent<Rotation>().enabled = false;
        }
        smoothfollow = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
        showads = false;
        isPaused = false;
        isGameover = false;
        // Rebuilt on each load because it is static, and CreateTimer, called next, reads it.
        timePerLevel = new[] { 100, 100, 100, 100, 120, 100, 100, 100, 150, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };
        CreateTimer();

        Siren = GameObject.Find("Siren");
        // Update uses element 1 of this array for the siren, so this object needs at least two
        // AudioSource components.
        sirensource = gameObject.GetComponents<AudioSource>();
        MoveTheLevelNumber();

        listener = GameObject.Find("Main Camera").GetComponent<AudioListener>();
        isLiftUp = false;
        isSideCam = false;
        isCraneActive = false;
    }

    void OnApplicationQuit()
    {
        FlurryAgent.Instance.logEvent("End Of Session");
        FlurryAgent.Instance.onEndSession();

    }


    /// <summary>
    /// Loads the level-name sprite from Resources and slides it in; for scene 2 the path ends in
    /// l1. MoveBack runs as iTween's oncomplete callback, which is why this GameObject is the
    /// callback target.
    /// </summary>
    void MoveTheLevelNumber()
    {
        Sp = GameObject.Find("Names").GetComponent<SpriteRenderer>();
        Sprite sp = (Sprite)Resources.Load("Names/l" + (Application.loadedLevel - 1), typeof(Sprite));
        Sp.sprite = sp;
        iTween.MoveTo(Sp.gameObject, iTween.Hash("x", 7.06f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "MoveBack", "oncompletetarget", gameObject));
    }

    void MoveBack()
    {
        // Slides the name sprite out to x 20.9 over the same 2.5 seconds, finishing the in-and-out
        // animation.
        iTween.MoveTo(Sp.gameObject, iTween.Hash("x", 20.9f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic));
    }

    void Update()
    {
        // While the crane has handed off to the truck, the camera follows the dumper at distance
        // 14 and height 5 on every frame.
        if(CraneController.lookAttruck && doLook)
        {
            smoothfollow.SetTarget(GameObject.Find("dumper").transform);
            smoothfollow.distance = 14;
            smoothfollow.height = 5;
            // One-time handover: gives the dumper physics again, marks it as a trailer and hides
            // the crane.
            if(!isCraneActive)
            {
            GameObject.Find("dumper").GetComponent<Rigidbody>().isKinematic = false;
            GameObject.Find("dumper").GetComponent<CarController>().isTrailer = true;
            GameObject.Find("Crane").SetActive(false);
            isCraneActive = true;
            }
        }
        // A click counts only if the ray hits a collider; each branch below compares that
        // collider's GameObject with one button.
        Ray ray = Hcamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider.gameObject == cambutton)
                {
                    Debug.Log("camera button pressed");
                    // Each click flips the side camera between active and inactive.
                    if (!isSideCam)
                    {
                        sideCamera.SetActive(true);
                        isSideCam = true;
                    }
                    else
                    {
                        sideCamera.SetActive(false);
                        isSideCam = false; 
                    }
                }
                // Pausing is refused after game over or while already paused, so repeated clicks
                // don't stack.
                if (hit.collider.gameObject == Pausebutton && (!isGameover && !isPaused))
                {
                    if(!doLook)    
                    {
                        cambutton.SetActive(false);
                    }
                    GamePause();
                    // Disabling the listener silences the scene while paused; the resume branch
                    // enables it again.
                    listener.enabled = false;
                    audio.PlayOneShot(TouchSound);
                }
                // Ends the frozen start: shows the pause button, enables the vehicle's Rotation
                // and sets timeScale to 1.
                if (hit.collider.gameObject == okButton)
                {
                    Pausebutton.SetActive(true);
                    Debug.Log("ok butttoon");
                    if (doLook)
                    {
                      
                        GameObject.Find("Crane").GetComponent<Rotation>().enabled = true;
                    }
                    else
                    {
                        GameObject.Find("loader").GetComponent<Rotation>().enabled = true;
                    }
                    objectiveDialogue.SetActive(false);
                    Time.timeScale = 1f;
                }

                if(hit.collider.gameObject == liftButton)
                {
                    Debug.Log("lifttt button ");
                    // The up animation plays only once per level, and the button hides itself
                    // after the first press.
                    if (!isLiftUp)
                    {
                    GameObject.Find("loader").transform.animation.Play("up");
                    isLiftUp = true; 
                    }
                    liftButton.SetActive(false);
                }
                // Matched by collider name rather than by the dropButton field.
                if (hit.collider.name == "dropButton")
                {
                    Debug.Log("in drop button ");
                    GameObject.Find("loader").transform.animation.Play("drop");
                    isLiftButton = true;
                }

                if (hit.collider.gameObject == Restart)
                {
                    audio.PlayOneShot(TouchSound);
                    // On Android an ad coroutine starts before the level reloads.
                    if (Application.platform == RuntimePlatform.Android)
                    {
                       StartCoroutine( AdNetworkID_Android.ShowUnityAds());
                    }
                    RestartGame();
                }
                if (hit.collider.gameObject == ResumeButton)
                {
                    if (!doLook)
                    {
                        cambutton.SetActive(true);
                    }
                    audio.PlayOneShot(TouchSound);
                    listener.enabled = true;
                    ResumeGame();
                }
                if (hit.collider.gameObject == Nextbutton)
                {
                    audio.PlayOneShot(TouchSound);
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        LeadBoltWrapper.LoadInterstitial();
                    }
                    NextButton();
                }
                // The menu button and its dialog version do the same thing: count a visit for the
                // rate-us prompt, then load scene 0.
                if (hit.collider.gameObject == MainMenu)
                {
                    audio.PlayOneShot(TouchSound);
                    RateUS();
                    MainMenuDialoge();
                }
                if (hit.collider.gameObject == Mainmenudialog)
                {
                    audio.PlayOneShot(TouchSound);
                    RateUS();
                    MainMenuDialoge();
                }

                if (hit.collider.gameObject == RestartGameDailog)
                {
                    audio.PlayOneShot(TouchSound);
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        StartCoroutine(AdNetworkID_Android.ShowUnityAds());
                    }
                    RestartGame();
                }
                // Each click flips sirensource[1] between disabled and enabled.
                if (hit.collider.gameObject == Siren)
                {
                    if (!sirenPlayed)
                    {
                        sirensource[1].enabled = false;
                        sirenPlayed = true;
                    }
                    else
                    {
                        sirensource[1].enabled = true;
                        sirenPlayed = false;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Creates a GameObject carrying a Timer and starts it. For scene 2 the duration is
    /// timePerLevel[0], which is 100; for scene 6 it is timePerLevel[4], which is 120. A scene
    /// index below 2 or above 21 falls outside the array.
    /// </summary>
    void CreateTimer()
    {
        GameObject GO = new GameObject("TimerGame");
        t = GO.AddComponent<Timer>();
        t.SetTimeDuration(timePerLevel[Application.loadedLevel - 2]);
        t.Start();
    }

    /// <summary>
    /// Shows the pause dialog, notifies every Rotation and freezes time; ResumeGame reverses the
    /// dialog, timeScale and flag.
    /// </summary>
    void GamePause()
    {
        PauseDialoge.SetActive(true);
        StopSteer();
        Time.timeScale = 0f;
        isPaused = true;
    }

    void StopSteer()
    {
        // FindObjectsOfType returns only active objects, so a Rotation on an inactive object is
        // skipped.
        Rotation[] steers = FindObjectsOfType(typeof(Rotation)) as Rotation[];
        foreach (Rotation steer in steers)
        {
            steer.PauseThegame();
        }
    }
    /// <summary>
    /// Calls Pause(true) on every active CarController so the vehicles stop at game over.
    /// </summary>
    void BrakesTheCar()
    {
        CarController[] carcont = FindObjectsOfType(typeof(CarController)) as CarController[];
        Debug.Log(carcont.Length);
        foreach (CarController car in carcont)
        {
            car.Pause(true);
        }
    }

    /// <summary>
    /// Counts returns to the main menu from a level, up to 2, and sets ad_flag to 2 each time it
    /// counts. The main menu shows its rate-us dialog when the count is 2; once the player accepts,
    /// the key becomes 3 and this method stops counting.
    /// </summary>
    void RateUS()
    {
        if (PlayerPrefs.GetInt("rateus") < 2)
        {
            PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus") + 1);
            PlayerPrefs.SetInt("ad_flag", 2);
        }
    }

    /// <summary>
    /// Loads the next scene by build index; GameComplete shows this button only for scene indexes
    /// below 11.
    /// </summary>
    void NextButton()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    void MainMenuDialoge()
    {
        // timeScale is restored before leaving because it may still be 0 from a pause.
        Time.timeScale = 1f;
        Application.LoadLevel(0);
    }
    void ResumeGame()
    {


        PauseDialoge.SetActive(false);
        StopSteer();
        Time.timeScale = 1f;
        isPaused = false;

    }

    void RestartGame()
    {
        // timeScale persists across scene loads, so it is reset first; otherwise a restart from
        // the pause dialog would reload the level frozen.
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// val selects the outcome: 1 time ran out, 2 level complete, 3 a civilian was killed. Each
    /// case sets isGameover, stops the timer, steering and cars and plays a sound; its coroutine
    /// shows the dialog two seconds later. Any other value changes nothing and requests no ad.
    /// </summary>
    public void GameOverMessage(int val)
    {
        if (val == 1)
        {
            if (!doLook)
            {
                cambutton.SetActive(false);
            }
            StartCoroutine(TimesUp());
            isGameover = true;
            showads = true;
            t.pause();
            StopSteer();
            BrakesTheCar();
            audio.PlayOneShot(Fail);
        }
        if (val == 2)
        {
            if (!doLook)
            {
                cambutton.SetActive(false);
            }
            StartCoroutine(GameComplete());
            isGameover = true;
            Debug.Log("Chart");
            showads = true;
            t.pause();
            StopSteer();
            BrakesTheCar();
            audio.PlayOneShot(Win);
        }
        if (val == 3)
        {
            if (!doLook)
            {
                cambutton.SetActive(false);
            }
            StartCoroutine(CivilianKilled());
            isGameover = true;
            showads = true;
            t.pause();
            StopSteer();
            BrakesTheCar();
            audio.PlayOneShot(Fail);
        }
        // showads is true only when one of the three cases ran, and it is cleared so the next call
        // starts clean.
        if (showads)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
            }
            showads = false;
        }
    }

    IEnumerator TimesUp()
    {
        // GameOverMessage does not change timeScale, so this wait runs on normal game time.
        yield return new WaitForSeconds(2f);
        Gamedialoge.SetActive(true);
        Gamedialoge.GetComponent<SpriteRenderer>().sprite = ThiefEscaped;
        Nextbutton.SetActive(false);
        TimeScore.gameObject.SetActive(true);
        // Time and money are shown as stored in PlayerPrefs; unlike GameComplete, no score is
        // added.
        TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
        MoneyScore.gameObject.SetActive(true);
        MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();
        listener.enabled = false;
    }

    IEnumerator GameComplete()
    {
        yield return new WaitForSeconds(2f);
        Gamedialoge.SetActive(true);
        t.pause();
        // Unlocks the next level only from the furthest level reached. At scene 3 with levels 2, 2
        // <= 2 holds, so levels becomes 3; replaying scene 2 with levels 3 changes nothing.
        if (PlayerPrefs.GetInt("levels") <= Application.loadedLevel - 1)
        {
            PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("levels") + 1);
        }

        // Scenes below 11 offer Next; from scene 11 on the button is hidden.
        if (Application.loadedLevel < 11)
        {
            Nextbutton.SetActive(true);
        }
        else
        {
            Nextbutton.SetActive(false);
        }
        TimeScore.gameObject.SetActive(true);
        MoneyScore.gameObject.SetActive(true);
        // ScoreCalculate adds 1000 and saves the total, so it must run only once per completion.
        MoneyScore.text = ScoreCalculate().ToString();
        TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
        listener.enabled = false;
    }

    IEnumerator CivilianKilled()
    {
        yield return new WaitForSeconds(2f);
        t.pause();
        Gamedialoge.SetActive(true);
        Gamedialoge.GetComponent<SpriteRenderer>().sprite = civilianKilled;
        Nextbutton.SetActive(false);
        TimeScore.gameObject.SetActive(true);
        TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
        MoneyScore.gameObject.SetActive(true);
        MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();
        listener.enabled = false;
    }


    /// <summary>
    /// Adds 1000 to the stored Score, saves it and returns it: a stored 0 gives 1000 and 500 gives
    /// 1500, so the value grows with every completed level.
    /// </summary>
    int ScoreCalculate()
    {
        int score = (PlayerPrefs.GetInt("Score") == 0) ? 1000 : 1000 + PlayerPrefs.GetInt("Score");
        PlayerPrefs.SetInt("Score", score);
        return score;
    }
}
