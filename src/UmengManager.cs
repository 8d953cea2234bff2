using UnityEngine;

public class UmengManager : MonoBehaviour 
{	
	//一个标志：模拟被暂停的状态
	private bool hasSuspend = true ;
	
	void Start()
	{
		// Survives scene loads so later pauses and the quit still get reported.
		DontDestroyOnLoad(transform.gameObject);

		Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}
	
	/// <summary>
	/// Reports a pause or a resume as the engine's pause state says.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		//记下引擎给出的暂停状态
		hasSuspend = pauseStatus;
		//外层判断。有的时候，本地的游戏中可能会存在暂停的情形。（这里要注意，外层上的暂停状态，和SDK层的暂停状态，是不对等的2个类型）
		if ( hasSuspend == true)
			//重入时，统计时长。
			Umeng.Analytics.onPause();
		
		else
			//从后台回到前台时，需要调用此接口，SDK才能知道重新计算此次的使用时长。
			Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}
	/// <summary>
	/// 被动退出，收集信息。
	/// </summary>
	void OnApplicationQuit()
	{
		Umeng.Analytics.onKillProcess();
	}
}
