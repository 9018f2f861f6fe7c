/*
 * Static helpers that round floats, scale 960×640 reference values to the current screen and check
 * network reachability.
 */
using UnityEngine;
public class Utils{
	/// <summary>
	/// Rounds to the given decimals by scaling with 10^digits. Round(3.14159, 2) gives 314.159,
	/// then 314, then 3.14.
	/// </summary>
	public static float Round(float value, int digits)
	{
		float m = (Mathf.Pow(10,digits));

		return Mathf.Round(value * m) / m;
	}

	/// <summary>
	/// Equal to valX/960 times Screen.width. On a 1920-wide screen, 480 gives 960.
	/// </summary>
	public static float getX (float valX){
		return (valX/960)*100/100*Screen.width;
	}

	public static float getY(float valY){
		return (valY/640*100)/100*Screen.height;
	}

	/// <summary>
	/// An instance method, so it needs a Utils object; it is true only on the frame Escape goes
	/// down.
	/// </summary>
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	public static float percX (float valX){
		return (valX/960)*100/100*Screen.width;
	}
	
	public static float percY(float valY){
		return (valY/640*100)/100*Screen.height;
	}

	public static Vector3 getVector3(Vector3 vect){
		// The x factor is (640/960)·width/height, which is 1 at 960×640. At 1920×1080 it is about
		// 1.185.
		vect.x = vect.x *(640/960f )* Screen.width/Screen.height;
		return vect;
	}

	/// <summary>
	/// Scales both localScale.x and localPosition.x by the same factor so the object keeps its
	/// place relative to the widened screen.
	/// </summary>
	public static void makeMultiresObject (Transform obj){
		float objectScaleX = obj.localScale.x;
		
		float toPercentageX = objectScaleX * (640/960f )* Screen.width/Screen.height;
		
		obj.localScale = new Vector3(toPercentageX,obj.localScale.y,obj.localScale.z);
		
		float objectPositionX = obj.localPosition.x* (640/960f )* Screen.width/Screen.height;
		obj.localPosition = new Vector3(objectPositionX, obj.localPosition.y, obj.localPosition.z);
	}

	public static float getMultiObjectX(Transform obj){
		float objectScaleX = obj.localScale.x;
		float toPercentageX = objectScaleX * (640/960f )* Screen.width/Screen.height;
		return toPercentageX;
	}

	public static float getMultiObjectValueX(float oldObjectWidth_){
		float objectScaleX = oldObjectWidth_;
		float toPercentageX = objectScaleX * (640/960f )* Screen.width/Screen.height;
		return toPercentageX;
	}
	public static float getMultiObjectY(Transform obj){
		float objectScaleY = obj.localScale.y;
		// Uses 960/640 instead, so at 960×640 the factor is 2.25.
		float toPercentageY = objectScaleY * (960/640f )* Screen.width/Screen.height;
		return toPercentageY;
	}

	public static float getMultiObjPosX(float x){
		float objectPositionX = x* (640/960f )* Screen.width/Screen.height;
		return objectPositionX;
	}

	public static bool isInternetConnected(){
		bool returnVal = false; 
		// True only for carrier data or local network reachability.
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) 
		{
			returnVal = true; 
		}
		return returnVal;
	}
	
}
