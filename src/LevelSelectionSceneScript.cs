/*
 * Runs the level-select screen. On load it makes sure at least one level is unlocked and shows
 * lock objects for the rest, then turns clicks on level pictures into scene loads. The unlocked
 * count lives in the levels PlayerPrefs key, which gameplay raises on completion. Picture index i
 * maps to scene i+2.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectionSceneScript : MonoBehaviour {
	
    public AudioClip sound_touch;
	RaycastHit hit;

    public GameObject[] LevelPictures;
    public GameObject levelLockedDialogue;
    public GameObject[] Locks;

	public GameObject Backbutton;
    public GameObject loading;

    int totalLevels = 20;
    int unlockedLevels;
    int selectedLevel;
    bool IsShowLevelLockDialogue;

	// Use this for initialization
	void Start () {
        if (Application.platform == RuntimePlatform.Android)
        {
            LeadBoltWrapper.LoadAlert();
        }
        // A missing or zero key becomes 1, so the first level can always be played.
        if (PlayerPrefs.GetInt("levels", 0) == 0)
        {
            PlayerPrefs.SetInt("levels", 1);
        }

        unlockedLevels = PlayerPrefs.GetInt("levels");
        Debug.Log(unlockedLevels);
        LevelLockDisplay(unlockedLevels);
	
	}
	
	// Update is called once per frame
	void Update () {

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            for (int i = 0; i < LevelPictures.Length; i ++ )
            {
                // Clicks on pictures are ignored while IsShowLevelLockDialogue is true.
                if (hit.collider.gameObject == LevelPictures[i].gameObject && !IsShowLevelLockDialogue)
                {
                    CheckLevelLocked(i);
                }
            }
            if (hit.collider.gameObject == Backbutton)
            {
                audio.PlayOneShot(sound_touch);
                StartCoroutine(WaitForLevel());
            }
        }
	}
    public void sound_click()
    {
        audio.PlayOneShot(sound_touch);
    }
    /// <summary>
    /// A picture index below the unlocked count loads; with levels 2, indexes 0 and 1 are open. The
    /// choice is saved 1-based under level, and then scene index+2 loads, so index 0 loads scene 2.
    /// A locked pick only logs, but the click sound plays either way.
    /// </summary>
    public void CheckLevelLocked(int levelIndex)
    {
            Debug.Log(unlockedLevels);
                audio.PlayOneShot(sound_touch);
                if (levelIndex < unlockedLevels)
                {
                    if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
                    {
                        FlurryAgent.Instance.logEvent("selectedLevel" + levelIndex);
                    }
                    PlayerPrefs.SetInt("level", (levelIndex + 1));
                    PlayerPrefs.Save();
                    loading.SetActive(true);
                    Application.LoadLevel(levelIndex + 2);
                }
                else
                {
                    Debug.Log(levelIndex);
                }
           
        
    }

    /// <summary>
    /// Activates the lock for every index from the unlocked count upward; a count of 1 leaves
    /// Locks[0] hidden and shows all the rest.
    /// </summary>
    public void LevelLockDisplay(int unlockedCount)
    {
        for (int i = unlockedCount; i < Locks.Length; i++)
        {
            Locks[i].SetActive(true);
        }
    }

    IEnumerator WaitForLevel()
    {
        // The half-second wait gives the click sound time to play before scene 0 replaces this
        // one.
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(0);
    }
}
