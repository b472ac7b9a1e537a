/*
 * Shows a rate-us prompt over a full-screen backdrop with a sure button and a not-now button, each
 * raising its own event. Neither click hides the prompt, so handlers must call Hide. Owners call
 * Show and forward OnGUI on every GUI pass.
 */
using UnityEngine;

public class RateUsDialog {

	public event OnClickEvent RateUs_Button_Sure_OnClick;
	public event OnClickEvent RateUs_Button_Later_OnClick;
	
	public delegate void OnClickEvent();
	
	private GUISkin button_sure;
	private GUISkin button_notNow;
	private Texture2D dialog;
	private Texture2D bg_transparent;
	public bool isShown;
		
	private Rect rect;
		
		
	public RateUsDialog(){
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Rateus", typeof(Texture2D)); 
		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));

		button_sure = (GUISkin) Resources.Load("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
		button_notNow = (GUISkin) Resources.Load("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));
		
		rect = new Rect(
			Screen.width / 2 - Utils.getX(dialog.width) / 2,
			Screen.height / 2 - Utils.getY(dialog.height)/2,
			Utils.getX(dialog.width),
			Utils.getY(dialog.height));
	}
	
	public void Show(){
		isShown = true;
	}

	public void Hide(){
		isShown = false;
	}
		
	public void OnGUI () {
		if (isShown)
		{
			// The backdrop covers the whole screen and is drawn before the dialog, so the dialog
			// appears on top.
			GUI.DrawTexture (
               new Rect ( 0, 0 , Screen.width, Screen.height ), bg_transparent);
			
			GUI.DrawTexture ( rect , dialog);
			
			GUI.skin = button_sure;
			// The sure button is at x 230, on the left of the not-now button at x 420. Both sit at
			// y 270 and are sized from their skin's active background.
			if (GUI.Button (new Rect (Utils.getX (230), Utils.getY (270), Utils.getX (button_sure.button.active.background.width), Utils.getY (button_sure.button.active.background.height)), string.Empty)) {
				RateUs_Button_Sure_OnClick();
			}
			
			// GUI.skin is global state, so it is set again before each button, and the last skin
			// stays active after OnGUI returns.
			GUI.skin = button_notNow;
			if (GUI.Button (new Rect (Utils.getX (420), Utils.getY (270), Utils.getX (button_notNow.button.active.background.width), Utils.getY (button_notNow.button.active.background.height)), string.Empty)) {
				RateUs_Button_Later_OnClick();	
			}
			
		}	
	}	
}
