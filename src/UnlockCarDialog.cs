/*
 * Shows an unlock-car question over a full-screen backdrop with yes and no buttons that raise
 * UnlockCar_Yes_OnClick and UnlockCar_No_OnClick. Neither click hides the dialog, so handlers must
 * call Hide. Owners call Show and forward OnGUI on every GUI pass.
 */
using UnityEngine;

public class UnlockCarDialog {
	public event OnClickEvent UnlockCar_Yes_OnClick;
	public event OnClickEvent UnlockCar_No_OnClick;
	
	public delegate void OnClickEvent();
	
	private GUISkin button_yes;
	private GUISkin button_no;
	private Texture2D dialog;
	private Texture2D bg_transparent;
	public bool isShown;
		
	private Rect rect;
		
		
	public UnlockCarDialog(){
			dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Unlock", typeof(Texture2D));
			bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
			
			button_yes = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
			button_no = (GUISkin) Resources.Load("GUISkins/Game Play/Button_No", typeof(GUISkin));
			
			// The rect is centred using the screen size at construction time and is not recomputed
			// later.
			rect = new Rect(
				Screen.width / 2 - Utils.getX(dialog.width) / 2,
				Screen.height /2 - Utils.getY(dialog.height)/2,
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
			
			GUI.skin = button_yes;
			// Yes is at x 450, on the right, and No is at x 240, on the left. Both sit at y 270
			// and are sized from their skin's active background.
			if (GUI.Button (new Rect (Utils.getX (450), Utils.getY (270), Utils.getX (button_yes.button.active.background.width), Utils.getY (button_yes.button.active.background.height)), string.Empty)) {
				UnlockCar_Yes_OnClick();	
			}
			
			GUI.skin = button_no;
			// Both events are invoked directly, so each needs a handler before its button can be
			// clicked.
			if (GUI.Button (new Rect (Utils.getX (240), Utils.getY (270), Utils.getX (button_no.button.active.background.width), Utils.getY (button_no.button.active.background.height)), string.Empty)) {
				UnlockCar_No_OnClick();	
		}
		}	
	}	
}
