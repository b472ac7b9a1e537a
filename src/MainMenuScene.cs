/*
 * Runs the main menu. On load it restores normal time, sets up the ad networks and, on Android,
 * starts an analytics session and prepares a native exit dialog. Clicks are read by raycast from
 * this object's camera and lead to scene 1, a feedback email, a more-apps page or the store page.
 * A rate-us dialog appears when the counter raised by gameplay reaches 2, and while it is showing,
 * isDisable blocks the other buttons.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour
{
    public GameObject backGroundImage,PlayButton,FeedBack,MoreApps;
    RaycastHit hit;
    public AudioClip Click;
    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    public GameObject rateUsDialoge, yes, No;
    bool isDisable;
    void Start()
    {
        Time.timeScale = 1f;
        AdNetworkID_Android.LoadAdNetworks();
        AdNetworkID_Android.loadMainMenu();
        AdNetworkID_Android.initializeUnityad(false);
        isDisable = false;
        if (Application.platform == RuntimePlatform.Android)
        {
            FlurryAgent.Instance.onStartSession(AdNetworkID_Android.FLURRY_ID);
            // The exit-dialog objects are created only on Android, and Update uses them only under
            // the same check.
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
        ShowDialoge();
    }

    void ShowDialoge()
    {
        // Fires only when rateus is exactly 2. The counter resets to 0, so after a decline it
        // builds up again over two more menu returns.
        if ((PlayerPrefs.GetInt("rateus") > 1) && (PlayerPrefs.GetInt("rateus") < 3))
        {
            rateUsDialoge.SetActive(true);
            PlayerPrefs.SetInt("rateus", 0);
            isDisable = true;
        }
        else if (PlayerPrefs.GetInt("rateus") == 2)
        {
            PlayerPrefs.SetInt("rateus", 0);
        }
    }

    void OnApplicationQuit()
    {
        FlurryAgent.Instance.logEvent("End Of Session");
        FlurryAgent.Instance.onEndSession();

    }

    void LikeUS()
    {

        Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
    }

    void Update()
    {
        // On Android the back key shows an interstitial and then the native exit dialog.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AdMob.showInterstitial();
                exitClassObject.Call("ShowExitDialog");
            }
        }
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider.gameObject == PlayButton && !isDisable)
                {
                    audio.PlayOneShot(Click);
                    Application.LoadLevel(1);
                }
                if (hit.collider.gameObject == FeedBack  && !isDisable)
                {
                    audio.PlayOneShot(Click);
                    AndroidJavaObject javaObj;
                    AndroidJavaClass emailClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
                    javaObj = emailClass.CallStatic<AndroidJavaObject>("instance");
                    javaObj.Call("sendEmail", AdNetworkID_Android.EMAIL_SUBJECT, AdNetworkID_Android.PACKAGE_NAME, AdNetworkID_Android.EMAIL_VERSION, AdNetworkID_Android.EMAIL_ID);
                }
                if (hit.collider.gameObject == MoreApps  && !isDisable)
                {
                    audio.PlayOneShot(Click);
                    Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
                }


                // Accepting opens the store page and sets rateus to 3, above the range where
                // RateUS counts, so the prompt never returns.
                if (hit.collider.gameObject == yes)
                {
                    rateUsDialoge.SetActive(false);
                    audio.PlayOneShot(Click);
                    LikeUS();
                    PlayerPrefs.SetInt("rateus", 3);
                    isDisable = false;
                }
                // Declining only closes the dialog; rateus was already reset to 0 when the dialog
                // opened.
                if (hit.collider.gameObject == No)
                {
                    rateUsDialoge.SetActive(false);
                    audio.PlayOneShot(Click);
                    isDisable = false;
                }
            }
        }
    }
    
}
