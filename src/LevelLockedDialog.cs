/*
 * Shows a locked-level notice over a full-screen backdrop with one OK button, which hides the
 * dialog and then raises sound_click. Owners call Show and forward OnGUI on every GUI pass.
 */
using UnityEngine;

public class LevelLockedDialog {

	public event System.Action sound_click;
	
	private GUISkin button_sure;


	private Texture2D dialog;
	private Texture2D bg_transparent;
	public bool isShown;
		
	private Rect rect;
		
		
	public LevelLockedDialog(){
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Level_Locked", typeof(Texture2D)); 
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
			// The backdrop is drawn first so that the dialog texture lies on top of it.
			GUI.DrawTexture (
                new Rect ( 0, 0 , Screen.width, Screen.height ) , bg_transparent);
			
			GUI.DrawTexture ( rect , dialog);
			
			GUI.skin = button_sure;
			if (GUI.Button (new Rect (Utils.getX (350), Utils.getY (280), Utils.getX (button_sure.button.active.background.width), Utils.getY (button_sure.button.active.background.height)), string.Empty)) {
				// Because the dialog is hidden first, the next GUI pass draws nothing. sound_click
				// is invoked directly, so it needs a handler.
				Hide ();
				Debug.Log("HIDE");
				sound_click();	
			}
						
		}	
	}	
}
