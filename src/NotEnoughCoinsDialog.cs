/*
 * Shows a not-enough-coins notice over a full-screen backdrop with one OK button that only hides
 * it. No event is raised, so owners can see that it closed only through isShown.
 */
using UnityEngine;

public class NotEnoughCoinsDialog {

	private GUISkin button_ok;
	private Texture2D dialog;
	public bool isShown;
		
	private Rect rect;
	private Texture2D bg_transparent;
		
	public NotEnoughCoinsDialog(){
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Not_Enough_Coins", typeof(Texture2D)); 
		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D)); 
	
		button_ok = (GUISkin) Resources.Load("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
		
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
			GUI.DrawTexture (new Rect ( 0, 0 , Screen.width, Screen.height ), bg_transparent);
			
			GUI.DrawTexture ( rect , dialog);
			
			GUI.skin = button_ok;
			// The button is centred horizontally, at half the screen width minus half the button
			// width, with y at 305.
			if (GUI.Button (new Rect (Screen.width/2-Utils.getX(button_ok.button.active.background.width)/2, Utils.getY (305), Utils.getX (button_ok.button.active.background.width), Utils.getY (button_ok.button.active.background.height)), string.Empty)) {
				Hide();	
			}
		}	
	}	
}
