using UnityEngine;

/// <summary>
/// The help screen, with one OK button that raises button_ok.
/// </summary>
public class control_help
{

	public event OnClickEvent button_ok;
	public delegate void OnClickEvent ();

	private Texture2D help_dialog;
	private GUISkin 	button_helpok;
	public	 bool       isshow;
	public  Rect       rect;

	// Use this for initialization
	public control_help ()
	{
		help_dialog = (Texture2D)Resources.Load ("Dialogs/help", typeof(Texture2D));
	
		button_helpok = (GUISkin)Resources.Load ("GUISkins/Game Play/button_help_ok", typeof(GUISkin));
		
		rect = new Rect (
			Screen.width / 2 - Utils.getX (help_dialog.width) / 2,
			Screen.height / 2 - Utils.getY (help_dialog.height) / 2,
			Utils.getX (help_dialog.width),
			Utils.getY (help_dialog.height)); 
	}
	
	/// <summary>
	/// Only sets the flag; the help screen appears on the next OnGUI call.
	/// </summary>
	public void showed ()
	{
		isshow = true;
	}
	
	public void notshow ()
	{
		isshow = false;
	}
	
	public void OnGUI ()
	{
		if (isshow == true) {
			// Sets GUI depth 1 for the help screen's controls when it is shown; unlike the other
			// dialogs, it draws no full-screen overlay.
			GUI.depth = 1;
	
			GUI.DrawTexture (rect, help_dialog);
			
			GUI.skin = button_helpok;
			if (GUI.Button (new Rect (Utils.getX (450), Utils.getY (305), Utils.getX (button_helpok.button.active.background.width), Utils.getY (button_helpok.button.active.background.height)), string.Empty)) {
				// button_ok must have a subscriber, and the help screen stays visible until notshow
				// is called.
				button_ok ();
			}
		}
	}
}
