/*
 * Shows a not-enough-cash notice over a full-screen backdrop with one centred OK button. The
 * button hides the dialog and then raises NoCash_Button_Ok_OnClick, which needs a subscribed
 * handler.
 */
using UnityEngine;

public class NotEnoughCashDialog {

	public event OnClickEvent NoCash_Button_Ok_OnClick;

	public delegate void OnClickEvent();
	
	private GUISkin button_sure;

	private Texture2D dialog;
	private Texture2D bg_transparent;
	public bool isShown;
		
	private Rect rect;
		
		
	public NotEnoughCashDialog(){
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Not_Enough_Cash", typeof(Texture2D)); 
		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));

		button_sure = (GUISkin) Resources.Load("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
	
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
			GUI.DrawTexture (
               new Rect ( 0, 0 , Screen.width, Screen.height ), bg_transparent);
			
			GUI.DrawTexture ( rect , dialog);
			
			GUI.skin = button_sure;
			// The button is centred horizontally: with an 800-wide screen and a scaled button
			// width of 200, x is 400 - 100 = 300.
			if (GUI.Button (new Rect (Screen.width/2-Utils.getX(button_sure.button.active.background.width)/2, Utils.getY (260), Utils.getX (button_sure.button.active.background.width), Utils.getY (button_sure.button.active.background.height)), string.Empty)) {
				// Hide runs before the event, so a handler that calls Show keeps the dialog on
				// screen.
				Hide();	
				NoCash_Button_Ok_OnClick();
			}
		}	
	}	
}
