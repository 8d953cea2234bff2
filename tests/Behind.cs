// Tests begin behind the package-name check (AdControl.CheckPackageName), which holds here: they
// make UmengControl without its constructor, set what the constructor stores, set the singletons
// that ControlPanel.Awake sets, and go on from ControlPanel.Start. Tests share static state, so
// they run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Behind
{
	public const float frame = 1 / 60f;
	public static readonly AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");

	/// <summary>UmengControl as ControlPanel.Awake makes it, with the three providers registered;
	/// provider is the online parameter's value, or null where the console lacks it.</summary>
	public static UmengControl Umeng(string provider)
	{
		Time.timeScale = 1;
		Application.hasQuit = false;
		GameConfig.singleton.curLanguage = enLanguage.CH;
		activity.calls.Clear();
		global::Umeng.Analytics.Record.Clear();
		global::Umeng.Analytics.OnlineConfig.Clear();
		if (provider != null)
		{
			global::Umeng.Analytics.OnlineConfig["16Cannel360"] = provider;
		}
		UmengControl umeng = (UmengControl)RuntimeHelpers.GetUninitializedObject(typeof(UmengControl));
		typeof(UmengControl).GetField("onlineConfigKey", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(umeng, "16");
		typeof(UmengControl).GetField("chanelID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(umeng, enChannel.Cannel360.ToString());
		umeng.curAdType = enADType.NULL;
		umeng.AdDataDic = new Dictionary<enADType, clADData>();
		UmengControl.singleton = umeng;
		umeng.AddAdData(enADType.APPX, "appx id", "appx key");
		umeng.AddAdData(enADType.SSP, "ssp id", "ssp key");
		umeng.AddAdData(enADType.AD_360, "360 id", string.Empty);
		return umeng;
	}

	/// <summary>The scene after ControlPanel.Start and one frame; best is the best score that an
	/// earlier run saved, or null for a first run.</summary>
	public static Scene Start(string best, string provider = null)
	{
		Umeng(provider).InitAd();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		if (best != null)
		{
			FileControl.WriteFile(Application.persistentDataPath, "MaxScore.txt", best);
		}
		Scene scene = Scene.Build();
		ControlPanel.singleton = scene.controlPanel;
		scene.threeDScene.SendMessage("Start");
		PlayerLoop.Step(frame);
		return scene;
	}

	public static void Tap(Component widget)
	{
		widget.gameObject.SendMessage("OnClick");
	}

	public static ControlButton[] Lit()
	{
		return UnityEngine.Object.FindObjectsOfType<ControlButton>();
	}

	public static ControlButton Lit(string spriteName)
	{
		return Array.Find(Lit(), b => b.uiSprite.spriteName == spriteName);
	}

	public static string Best()
	{
		return File.ReadAllText(Path.Combine(Application.persistentDataPath, "MaxScore.txt")).Trim();
	}

	public static bool Plays(Animator animator, string state)
	{
		return animator.GetCurrentAnimatorStateInfo(0).IsName(state);
	}
}
