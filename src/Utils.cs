using UnityEngine;

public class Utils
{
	public Utils ()
	{}
	
	/// <summary>
	/// This scales from an 800-wide layout: 400 on a 1280-wide screen gives 640.
	/// </summary>
	public static float getX(float valX) 
	//to find the exact size of the vaiable shown accoeding to Screen
	{
		return valX / 800f * 100 / 100f * Screen.width;
	}
	/// <summary>
	/// This scales from a 480-high layout: 240 on a 720-high screen gives 360.
	/// </summary>
	public static float getY(float valY) 
	//to find the exact size of the vaiable shown accoeding to Screen
	{
		return valY / 480f * 100 / 100f * Screen.height;
	}
	
	public bool isBackKeyPressed() {
		return Input.GetKeyDown(KeyCode.Escape); 
	}
	
	public static float percX(float valX)
	{
		return valX / 800f * 100 / 100f * Screen.width;
	}
	
	public static float percY(float valY)
	{
		return valY / 480f * 100 / 100f * Screen.height;
	}
}
