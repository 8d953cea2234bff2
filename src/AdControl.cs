/*
 * Wraps the current Android Unity activity as a singleton and forwards ad registration and ad
 * display calls to it. It also compares the manifest's package name with an expected one, and on a
 * mismatch or any error it enters a loop that never returns.
 */
using System;
using UnityEngine;

public class AdControl
{
    private AndroidJavaClass JC;
    private AndroidJavaObject JO;

    private AdControl()
    {
        JC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        JO = JC.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public static AdControl singleton = new AdControl();

    public void AddAdData(string type, string appId, string delKey)
    {
        JO.Call("AddAdData", new string[] { type, appId, delKey });
    }

    public void ShowSpot()
    {
        if (!UmengControl.singleton.InitAd())
        {
            return;
        }
        JO.Call("showSpot", new string[] { UmengControl.singleton.curAdType.ToString() });
    }

	public void CheckPackageName(string name)
	{
		try
		{
			string packageName = JO.Call<string>("GetManifest");
			// GetManifest returns a semicolon-separated string, and only its first field is
			// compared.
			if(packageName.Split(';')[0] != name)
			{
				CheckFial();
			}
		}
		catch (Exception ex)
		{
			CheckFial();
		}
	}
	
	void CheckFial()
	{
		while(true)
		{
			
		}
	}
}
