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
		float f1, f2, f3;
		f1 = valX / 800f * 100;
		f3 = f1 / 100f;
		f2 = f3 * Screen.width;
		return f2;
	}
	/// <summary>
	/// This scales from a 480-high layout: 240 on a 720-high screen gives 360.
	/// </summary>
	public static float getY(float valY) 
	//to find the exact size of the vaiable shown accoeding to Screen
	{
		float f1, f2, f3;
		f1 = valY / 480f * 100;
		f3 = f1 / 100f;
		f2 = f3 * Screen.height;
		return f2;
	}
	
	public bool isBackKeyPressed() {
		return Input.GetKeyDown(KeyCode.Escape); 
	}
	
	public static float percX(float valX)
	{
		float f1, f2, f3;
		f1 = valX / 800f * 100;
		f3 = f1 / 100f;
		f2 = f3 * Screen.width;
		return f2;
	}
	
	public static float percY(float valY)
	{
		float f1, f2, f3;
		f1 = valY / 480f * 100;
		f3 = f1 / 100f;
		f2 = f3 * Screen.height;
		return f2;
	}
}
