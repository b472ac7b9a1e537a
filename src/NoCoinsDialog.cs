/*
 * Shows a no-coins notice over a full-screen backdrop with a more-coins button and a later button,
 * and each raises its own event. Neither click hides the dialog, so handlers must call Hide.
 * Owners call Show and forward OnGUI on every GUI pass.
 */
using UnityEngine;

public class NoCoinsDialog {

	public event OnClickEvent NoCoins_Button_Morecoins_OnClick;
	public event OnClickEvent NoCoins_Button_Later_OnClick;
	
	public delegate void OnClickEvent();
	
	private GUISkin button_morecoins;
	private GUISkin button_later;
	private Texture2D dialog;
	private Texture2D bg_transparent;
	public bool isShown;
		
	private Rect rect;
		
		
	public NoCoinsDialog(){
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_NoCoins", typeof(Texture2D)); 
		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));

		button_morecoins = (GUISkin) Resources.Load("GUISkins/Selection Screens/Button_GetMoreCoins", typeof(GUISkin));
		button_later = (GUISkin) Resources.Load("GUISkins/Selection Screens/Button_Later", typeof(GUISkin));
		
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
			// Forces GUI.enabled on so the buttons accept clicks even if the caller turned GUI off
			// earlier. The setting stays on after this method returns.
			GUI.enabled = true;
			
			GUI.DrawTexture (
                new Rect ( 0, 0 , Screen.width, Screen.height ) , bg_transparent);
			
			GUI.DrawTexture ( rect , dialog);
			
			GUI.skin = button_morecoins;
			// The more-coins button sits at x 440, to the right of the later button at x 210. Both
			// are sized from their skin's active background texture.
			if (GUI.Button (new Rect (Utils.getX (440), Utils.getY (305), Utils.getX (button_morecoins.button.active.background.width), Utils.getY (button_morecoins.button.active.background.height)), string.Empty)) {
				NoCoins_Button_Morecoins_OnClick();
			}
			
			GUI.skin = button_later;
			if (GUI.Button (new Rect (Utils.getX (210), Utils.getY (305), Utils.getX (button_later.button.active.background.width), Utils.getY (button_later.button.active.background.height)), string.Empty)) {
				NoCoins_Button_Later_OnClick();	
			}
			
		}	
	}	
}
