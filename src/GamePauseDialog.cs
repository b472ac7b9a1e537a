/*
 * Draws a pause dialog with main menu, restart and resume buttons while isShown is true, and turns
 * each click into an event. The constructor loads the texture and skins and fixes the centred
 * dialog rect once. An owner must call Show or Hide and forward its OnGUI call on every GUI pass,
 * because this class is not a MonoBehaviour. No click hides the dialog, so handlers must call Hide
 * themselves.
 */
using UnityEngine;

public class GamePauseDialog {

	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Resume_OnClick;
	
	public delegate void OnClickEvent();

	private GUISkin button_restart;
	private GUISkin button_mainmenu;
	private GUISkin button_resume;
	private Texture2D dialog;
	public bool isShown;
		
	private Rect rect;
		
		
	public GamePauseDialog(){
		// Resources.Load has to find this asset, because dialog.width is read a few lines below.
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Pause", typeof(Texture2D));
			
		button_restart = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
		button_mainmenu = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
		button_resume = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Resume", typeof(GUISkin));
	
		// The screen size is read only here, so later resolution changes do not move the dialog.
		// With a 1280-wide screen and Utils.getX returning 600, x is 640 - 300 = 340.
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
			GUI.DrawTexture ( rect , dialog);
			
			GUI.skin = button_mainmenu;
			// Each button's size comes from its skin's active background texture. GUI.Button is
			// true only on the pass that registers the click, and the event must have a handler
			// subscribed by then.
			if (GUI.Button (new Rect (Utils.getX (205), Utils.getY (240), Utils.getX (button_mainmenu.button.active.background.width), Utils.getY (button_mainmenu.button.active.background.height)), string.Empty)) {
				Button_MainMenu_OnClick();	
			}
			
			GUI.skin = button_restart;
			if (GUI.Button (new Rect (Utils.getX (335), Utils.getY (240), Utils.getX (button_restart.button.active.background.width), Utils.getY (button_restart.button.active.background.height)), string.Empty)) {
				Button_Restart_OnClick();
			}
			
			GUI.skin = button_resume;
			if (GUI.Button (new Rect (Utils.getX (470), Utils.getY (240), Utils.getX (button_resume.button.active.background.width), Utils.getY (button_resume.button.active.background.height)), string.Empty)) {
				Button_Resume_OnClick();	
			}
							
		}	
	}	
}
