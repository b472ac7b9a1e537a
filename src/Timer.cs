/*
 * Counts seconds since level load, minus start and accumulated paused time, and shows the level's
 * remaining time in the TimerDisplay TextMesh. Toggle fires each time another timeDelay seconds
 * have elapsed; Update treats that as time up, saving the seconds and requesting game-over message
 * 1.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	
	
	
	bool isStarted;
	bool isPaused;
	double start = -1;
	double startTime = -1;
	double seconds = -1;
	double start_paused_seconds = -1;
	double paused_seconds = -1 ;
	float timeDelay;

	GameObject TimeForDisplay;
	TextMesh TM;

	public void reset (){
		this.isStarted = false;
		this.start_paused_seconds = 0;
		this.paused_seconds = 0;
		this.isPaused = false;
        this.start = Time.timeSinceLevelLoad;
		this.startTime = 0;
	}

	void Update(){
		if(Toggle () && !GameController.isGameover){

				PlayerPrefs.SetInt("time",(int)seconds);
				GameObject.Find("UiCamera").GetComponent<GameController>().GameOverMessage(1);
				
		}
		if(!isPaused && !GameController.isGameover){
			// Level index 2 reads timePerLevel[0]; e.g. a limit of 60 with 15.4 elapsed seconds
			// shows 45.
			int timer=GameController.timePerLevel[(Application.loadedLevel)-2] - (int)seconds;
			TM.text = timer.ToString();

				PlayerPrefs.SetInt("time",(int)seconds);
		}
	}

	public void Start(){
		TimeForDisplay = GameObject.Find("TimerDisplay");
		TM = TimeForDisplay.GetComponent<TextMesh>();
		TM.color = Color.white;
		this.reset ();
		this.startTime = 0;
		this.start = Time.timeSinceLevelLoad;
		this.isStarted = true;
		this.isPaused = false;
	}

	public void pause(){
		this.start_paused_seconds = Time.timeSinceLevelLoad;
		this.isPaused = true;
	}

	public void resume(){
		this.isPaused = false;
		Debug.Log("Resume Called");
		// Adding rather than assigning lets repeated pauses accumulate; pausing at 10 and resuming
		// at 14 adds 4.
		this.paused_seconds += (Time.timeSinceLevelLoad - this.start_paused_seconds);
	}

	public void SetTimeDuration(float t){
		timeDelay = t;
	}

	public void Increment(float t){
		start = start + t;

		// A start later than now would give negative elapsed time, so the timer is reset instead.
		if (start > Time.timeSinceLevelLoad) {
			this.reset();
		}
	}

	public void Decrement(float t){
		// Moving start earlier adds elapsed time, even past the time since load (a start below zero).
		start = start - t;
	}
	
	public int GetElapsedTime(){
	    if (!isPaused){
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
		    return (int)seconds;
	    }
		else 
			return (int)seconds;
		
	}
	
	public float GetElapsedSeconds(){
		if (!isPaused){
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		else
			return (float)seconds;
	}

	public bool Toggle(){
		if(!isPaused){
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			if (seconds - startTime >= timeDelay){
				// The next trigger comes a full timeDelay later; with delay 30 it fires at 30,
				// then 60.
				startTime = seconds;
				return true;
			}
			else
				return false;
		}
		return false;
	}
}
