/*
 * Holds the analytics setup and the ad-provider choice as a singleton that ControlPanel creates.
 * The constructor checks the package name through AdControl, then starts analytics with the app
 * key and channel. Ad data is registered per provider type. InitAd picks the current provider from
 * a remote config value keyed by config key plus channel, and once a provider is chosen it passes
 * every registered provider's data to the Android side. The other methods forward level, item and
 * custom events to the analytics library.
 */
using System.Collections.Generic;

public class clADData
{
	public string appId = string.Empty;
	public string delKey = string.Empty;
	public clADData(string appId, string delKey)
	{
		this.appId = appId;
		this.delKey = delKey;
	}
}
public class UmengControl
{
	string onlineConfigKey;
	string chanelID;
	public string packageName;
	public enADType curAdType = enADType.NULL;
	
	public Dictionary<enADType, clADData> AdDataDic = new Dictionary<enADType, clADData>();

	public static UmengControl singleton = null;

	public  UmengControl(string packageName, string appkey, string channelSecretKey, string chanelID, string onlineConfigKey)
	{
		this.onlineConfigKey = onlineConfigKey;
		this.chanelID = chanelID;
		AdControl.singleton.CheckPackageName(packageName);
		Umeng.Analytics.StartWithAppKeyAndChannelId(appkey, chanelID);
	}

	public void AddAdData(enADType type, string appId, string delKey)
    {
        // Dictionary.Add throws if the same type is registered twice.
        AdDataDic.Add(type, new clADData(appId, delKey));
    }
	
	bool InitOnlineConfig()
	{
		Umeng.Analytics.UpdateOnlineConfig();
		// With key "16" and channel Cannel360, for example, the looked-up key is "16Cannel360".
		string adType = Umeng.Analytics.GetConfigParamForKey(onlineConfigKey + chanelID);
		if (adType == enADType.NULL.ToString())
		{
			curAdType = enADType.NULL;
		}
		else if (adType == enADType.APPX.ToString())
		{
			curAdType = enADType.APPX;
		}
		else if (adType == enADType.SSP.ToString())
		{
			curAdType = enADType.SSP;
		}
		else if (adType == enADType.AD_360.ToString())
		{
			curAdType = enADType.AD_360;
		}
		else
		{
			// Missing or unrecognised values fall back to no ad.
			curAdType = enADType.NULL;
		}
		return curAdType != enADType.NULL;
	}

	public bool InitAd()
    {
        // A chosen provider is kept for the session, so the config is re-read only while none is
        // active.
        if (curAdType != enADType.NULL)
        {
            return true;
        }
		if (InitOnlineConfig())
		{
			// The chosen provider must have registered data, or none is kept and this returns false.
			if (!AdDataDic.ContainsKey(curAdType))
            {
                curAdType = enADType.NULL;
                return false;
            }
            foreach (KeyValuePair<enADType, clADData> item in AdDataDic)
            {
                // Sends the data for all registered providers, not only the chosen one.
                AdControl.singleton.AddAdData(item.Key.ToString(), item.Value.appId, item.Value.delKey);
            }
			return true;
		}
		return false;
	}
	

    public void StartLevel(string id)
	{
		Umeng.GA.StartLevel(id);
	}
	public void FinishLevel(string id)
	{
		Umeng.GA.FinishLevel(id);
	}
	public void FailLevel(string id)
	{
		Umeng.GA.FailLevel(id);
	}

	public void Use(string name)
	{

		Umeng.GA.Use(name, 1, 0.0f);//使用1件道具
	}
	public void BuyProp(string name, int count, double price)
	{
		
		Umeng.GA.Buy(name, count, price);
	}
	public void TradeCar()
	{
		Umeng.Analytics.Event("TradeCar");
	}
	public void StartLevelWithCarID(string level, string EquipID, string DriverID)
	{
	    
		// The event value joins the three ids with semicolons, for example "3;12;7".
		Umeng.Analytics.Event("StartLevelWithCarID", level + ";"+ EquipID +";"+DriverID);
	}
	public void FinishLevelWithCarID(string level, string EquipID, string DriverID)
	{
		Umeng.Analytics.Event("FinishLevelWithCarID", level + ";" + EquipID + ";" + DriverID);
	}
	
	public void FailLevelWithCarID(string level, string EquipID, string DriverID)
	{
		Umeng.Analytics.Event("FailLevelWithCarID", level + ";" + EquipID + ";" + DriverID);
	}
	public void ShiJia(string isSuccess)
	{
		Umeng.Analytics.Event("ShiJia", isSuccess);
	}
}
