// Jobs 12 to 17: analytics, ad config, strings, files and the common helpers.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using CommonDll;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void Analytics_EachUmengControlCallReachesTheServiceWithItsValues()
	{
		// Behind.Umeng clears the record, so it holds only the calls below.
		UmengControl umeng = Behind.Umeng(null);
		umeng.StartLevel("1");
		umeng.FinishLevel("2");
		umeng.FailLevel("3");
		// Use is expected to pass an amount of 1 and a price of 0.
		umeng.Use("hammer");
		umeng.BuyProp("coin", 2, 1.5);
		umeng.TradeCar();
		// The three car-id calls become events whose label joins level, car and driver with ';'.
		umeng.StartLevelWithCarID("4", "car", "driver");
		umeng.FinishLevelWithCarID("5", "car", "driver");
		umeng.FailLevelWithCarID("6", "car", "driver");
		umeng.ShiJia("true");
		Assert.Equal(new[]
		{
			"StartLevel(1)", "FinishLevel(2)", "FailLevel(3)", "Use(hammer, 1, 0)", "Buy(coin, 2, 1.5)", "Event(TradeCar)",
			"Event(StartLevelWithCarID, 4;car;driver)", "Event(FinishLevelWithCarID, 5;car;driver)",
			"Event(FailLevelWithCarID, 6;car;driver)", "Event(ShiJia, true)"
		}, Umeng.Analytics.Record);
	}

	[Fact]
	public void Analytics_UmengManagerReportsResumeAtStartThenPauseAndResumeInTurnAndKillAtQuit()
	{
		Behind.Umeng(null);
		Scene.Build();
		PlayerLoop.Step(Behind.frame);
		GameObject manager = Object.FindObjectsOfType<UmengManager>().Single().gameObject;
		// SendMessage finds OnApplicationPause(bool) by the type of its argument.
		manager.SendMessage("OnApplicationPause", true);
		manager.SendMessage("OnApplicationPause", false);
		// Quit sends OnApplicationQuit to every live object, so the manager reports the kill last.
		Application.Quit();
		Assert.Equal(new[] { "onResume(, )", "onPause()", "onResume(, )", "onKillProcess()" }, Umeng.Analytics.Record);
	}

	[Fact]
	public void AdConfig_TheParameterOnlineConfigKeyThenChanelIdChoosesTheProviderAndEachIsHandedOnOnce()
	{
		// Behind.Umeng stores the parameter under "16" + "Cannel360", the online key followed by
		// the channel.
		UmengControl umeng = Behind.Umeng("SSP");
		Assert.True(umeng.InitAd());
		// A second InitAd succeeds again but hands no provider on twice: each AddAdData reaches
		// the activity once.
		Assert.True(umeng.InitAd());
		Assert.Equal(enADType.SSP, umeng.curAdType);
		Assert.Equal(new[] { "AddAdData(APPX, appx id, appx key)", "AddAdData(SSP, ssp id, ssp key)", "AddAdData(AD_360, 360 id, )" }, Behind.activity.calls);
		AdControl.singleton.ShowSpot();
		Assert.Equal("showSpot(SSP)", Behind.activity.calls.Last());
	}

	[Theory]
	[InlineData("NULL")]
	[InlineData("GDT")]
	[InlineData(null)]
	[InlineData("SSP")]
	public void AdConfig_NullUnknownMissingOrUnregisteredProviderGivesNoAdsAndNoCall(string provider)
	{
		// The cases are: NULL, a name with no ad data, a missing parameter (which reads as an
		// empty string), and SSP after its data is removed below.
		UmengControl umeng = Behind.Umeng(provider);
		umeng.AdDataDic.Remove(enADType.SSP);
		Assert.False(umeng.InitAd());
		AdControl.singleton.ShowSpot();
		Assert.Equal(enADType.NULL, umeng.curAdType);
		Assert.Empty(Behind.activity.calls);
	}

	[Fact]
	public void AdConfig_ThePackageNameCheckStaysInForceHereAfterTheConstructorStoresKeyAndChannel()
	{
		Behind.Umeng("SSP");
		UmengControl umeng = (UmengControl)RuntimeHelpers.GetUninitializedObject(typeof(UmengControl));
		object[] awake = { "any.package", "app key", string.Empty, enChannel.Cannel360.ToString(), "16" };
		// The constructor is expected to be still running after 300 ms with a package name other
		// than the game's; the thread is a background one, so the test run can end without it.
		Thread check = new Thread(() => typeof(UmengControl).GetConstructors()[0].Invoke(umeng, awake)) { IsBackground = true };
		check.Start();
		Assert.False(check.Join(300));
		// The object still takes ad data and chooses SSP, the parameter that Behind.Umeng set.
		umeng.AddAdData(enADType.SSP, "ssp id", "ssp key");
		Assert.True(umeng.InitAd());
	}

	[Fact]
	public void Strings_TheThreeStringsInEachLanguage()
	{
		Dictionary<enLanguage, string[]> expected = new Dictionary<enLanguage, string[]>
		{
			{ enLanguage.CH, new[] { "亲，你的动作太慢了", "亲，说好的扇耳光呢", "亲，你不玩儿了么？" } },
			{ enLanguage.CH_FT, new[] { "親，你的動作太慢了", "親，說好的扇耳光呢", "親，你不玩兒了麼？" } },
			{ enLanguage.EN, new[] { "Dear, you're too slow", "Dear, Wrong button", "Dear,You don't play?" } },
		};
		GameConfig config = GameConfig.singleton;
		foreach (KeyValuePair<enLanguage, string[]> language in expected)
		{
			config.curLanguage = language.Key;
			Assert.Equal(language.Value, new[] { enGameString.GameEndTimeOut, enGameString.GameEndErrorButton, enGameString.QuitText }.Select(config.GetGameString));
		}
		// GameConfig.singleton is shared across tests, so its language is put back.
		config.curLanguage = enLanguage.CH;
	}

	[Fact]
	public void Files_ReadingAMissingFileCreatesItHolding0AndWriteFileReplacesItsLine()
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		// The first read creates the file holding "0"; the second reads that file.
		Assert.Equal("0", FileControl.ReadFlile(folder, "best.txt"));
		Assert.Equal("0", FileControl.ReadFlile(folder, "best.txt"));
		FileControl.WriteFile(folder, "best.txt", "12");
		Assert.Equal("12", FileControl.ReadFlile(folder, "best.txt"));
	}

	[Fact]
	public void CommonFunction_GameCtrol2BothWaysDeCryptAndMD5Code()
	{
		// Mode 0 gives groups of three digits, mode 1 reverses it, and mode 2 returns the text
		// unchanged.
		string secret = CommonFunction.GameCtrol2(0, "slap 42", "key");
		Assert.Matches("^([0-9]{3})+$", secret);
		Assert.Equal("slap 42", CommonFunction.GameCtrol2(1, secret, "key"));
		Assert.Equal("slap 42", CommonFunction.GameCtrol2(2, "slap 42", "key"));

		string text = "slap 42";
		string key = CommonFunction.GameCtrol2(ref text);
		Assert.Equal("slap 42", CommonFunction.DeCrypt(CommonFunction.DeCrypt(text, key), key));
		// "1234" has four digits, not a multiple of 3, so DeCrypt gives an empty string.
		Assert.Equal(string.Empty, CommonFunction.DeCrypt("1234", key));
		Assert.Equal("slap 42", CommonFunction.MD5Code("slap 42"));
	}

	[Fact]
	public void CommonFunction_RandomHelpersLeaveTheUpperBoundOut()
	{
		// 200 draws give only 1 and 2, because the upper bound 3 is left out.
		Assert.Equal(new[] { 1, 2 }, Enumerable.Range(0, 200).Select(i => CommonFunction.RandomInt(1, 3)).Distinct().OrderBy(n => n));
		Assert.True(CommonFunction.RandomHit(1f));
		Assert.False(CommonFunction.RandomHit(0f));
		// With weights {0, 1}, the pick is always index 1; a single weight 0 gives index 0.
		Assert.Equal(1, CommonFunction.RandomHit(new double[] { 0, 1 }));
		Assert.Equal(0, CommonFunction.RandomHit(new double[] { 0 }));
		Assert.Equal(5, CommonFunction.RandomWeightHit(5, 5));
	}

	[Fact]
	public void CommonMethod_EnCryptAndDeCryptRoundTripAndALengthNotAMultipleOf3GivesEmpty()
	{
		string secret = CommonMethod.EnCrypt("slap 42");
		Assert.Matches("^([0-9]{3})+$", secret);
		Assert.Equal("slap 42", CommonMethod.DeCrypt(secret));
		// "12345" has five digits, so the result is empty.
		Assert.Equal(string.Empty, CommonMethod.DeCrypt("12345"));
	}

	[Fact]
	public void CommonMethod_RandomHelpersIncludeMaxIdsDifferAndNumbersSplitIntoChars()
	{
		// Unlike CommonFunction, this RandomInt includes its upper bound: 300 draws cover 1, 2 and
		// 3.
		Assert.Equal(new[] { 1, 2, 3 }, Enumerable.Range(0, 300).Select(i => CommonMethod.RandomInt(1, 3)).Distinct().OrderBy(n => n));
		Assert.True(CommonMethod.RandomHit(1f));
		Assert.False(CommonMethod.RandomHit(0f));
		Assert.Equal(1, CommonMethod.RandomHit(new float[] { 0, 1 }));
		Assert.Equal(4, CommonMethod.RandomWeightHit(4, 4));
		Assert.NotEqual(CommonMethod.GetID(), CommonMethod.GetID());
		// 1.5f is split into the characters of its text.
		Assert.Equal(new[] { '1', '.', '5' }, CommonMethod.NumberToSingleChar(1.5f));
	}
}
