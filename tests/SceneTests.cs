// Jobs 1 to 11: the game's scripts on the scene that the start builds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void Lobby_HalvesSlideToTheMiddleAndOnlyThenATapOnEitherOpensTheGame()
	{
		// Resets the shared statics (time scale, quit flag, records), since this test builds the
		// scene without Behind.Start.
		Behind.Umeng(null);
		LobbyPanel lobby = Scene.Build().lobby;
		// The real threeDScene would run ControlPanel.Awake and its package-name check.
		GameObject game = new GameObject("threeDScene");
		game.SetActive(false);
		lobby.threeDScene = game;

		// With timeScale 1 the step's deltaTime is 0.5; the halves go from ±480 to ±230, 250 units
		// each, and a tap before they meet must leave the game closed.
		PlayerLoop.Step(0.5f);
		Assert.Equal(-230f, lobby.leftTransform.localPosition.x, 3);
		Assert.Equal(230f, lobby.rightTransform.localPosition.x, 3);
		Behind.Tap(lobby.leftListener);
		Assert.False(game.activeSelf);

		// 1.5 s in all would carry 750 units, past 480, yet the expected position is exactly zero,
		// so the slide stops at the middle.
		PlayerLoop.Step(0.5f);
		PlayerLoop.Step(0.5f);
		Assert.Equal(Vector3.zero, lobby.leftTransform.localPosition);
		Assert.Equal(Vector3.zero, lobby.rightTransform.localPosition);
		Behind.Tap(lobby.leftListener);
		Assert.True(game.activeSelf);
		Assert.False(lobby.gameObject.activeSelf);

		// Puts both back so the right half can be checked the same way.
		game.SetActive(false);
		lobby.gameObject.SetActive(true);
		Behind.Tap(lobby.rightListener);
		Assert.True(game.activeSelf);
		Assert.False(lobby.gameObject.activeSelf);
	}

	[Fact]
	public void Start_FirstRunSavesBest0AndOpensTheGuideWhoseOkStartsARound()
	{
		// No best file exists, so a first run is expected to save "0" and show the guide with no
		// button lit until OK.
		ControlPanel panel = Behind.Start(null).controlPanel;
		Assert.Equal("0", Behind.Best());
		Assert.True(panel.guidPanel.gameObject.activeSelf);
		Assert.Empty(Behind.Lit());

		Behind.Tap(panel.guidPanel.okButtonListener);
		Assert.False(panel.guidPanel.gameObject.activeSelf);
		// Four lit buttons: one slap and three wrong ones, as the next test checks.
		Assert.Equal(4, Behind.Lit().Length);
	}

	[Fact]
	public void Round_ASavedBestStartsOneAtOnceLightingOneSlapAndThreeWrongButtonsAmongAllTwentyCells()
	{
		ControlPanel panel = Behind.Start("7").controlPanel;
		Assert.False(panel.guidPanel.gameObject.activeSelf);
		Assert.Equal("7", panel.maxScoreLabel.text);
		Assert.Equal("0", panel.scoreLabel.text);
		Assert.Equal("0S", panel.timeLabel.text);

		HashSet<Vector3> cells = new HashSet<Vector3>();
		for (int round = 0; round < 100; round++)
		{
			ControlButton[] lit = Behind.Lit();
			// Names are sorted because FindObjectsOfType returns buttons in live-list order.
			Assert.Equal(new[] { "guzhanganniu", "guzhanganniu", "guzhanganniu", "shanerguang" }, lit.Select(b => b.uiSprite.spriteName).OrderBy(n => n));
			Assert.Equal(4, lit.Select(b => b.transform.localPosition).Distinct().Count());
			cells.UnionWith(lit.Select(b => b.transform.localPosition));
			// Relights without a frame step; four lit after each restart means the last round's
			// buttons have left the live set or gone inactive.
			panel.RestartGame();
		}
		// A hundred rounds of four distinct cells are expected to cover all twenty cells.
		Assert.Equal(20, cells.Count);
		Assert.Contains(new Vector3(-200, -380, 0), cells);
	}

	[Fact]
	public void Slap_WithNoAdProviderPlaysTheSoundAndShowsTheScoreAtOnce()
	{
		Scene scene = Behind.Start("7");
		Behind.Tap(Behind.Lit("shanerguang"));
		Assert.Equal("1", scene.controlPanel.scoreLabel.text);
		Assert.Equal("erguang", scene.roleControl.audioSource.played.Single().name);
		Assert.Equal(4, Behind.Lit().Length);
	}

	[Fact]
	public void Slap_WithAnAdProviderQueuesRole1sClipWhoseEventHitsRole2AndShowsTheScore()
	{
		// With a provider set, the slap only queues role 1's clip: no score and no sound until the
		// clip's event runs.
		Scene scene = Behind.Start("7", "APPX");
		RoleControl roles = scene.roleControl;
		Behind.Tap(Behind.Lit("shanerguang"));
		Assert.Equal("0", scene.controlPanel.scoreLabel.text);
		Assert.True(Behind.Plays(roles.role1Animator, "Shanerguang1"));
		Assert.Empty(roles.audioSource.played);

		// Called by hand, since the placeholder clips raise no events.
		roles.ShanErGuang1();
		Assert.True(Behind.Plays(roles.role2Animator, "Beishan1"));
		Assert.Equal("1", scene.controlPanel.scoreLabel.text);
		Assert.Same(scene.controlPanel.erguang1HitPosition, UnityEngine.Object.FindObjectsOfType<HitControl>().Single().transform.parent);

		Behind.Tap(Behind.Lit("shanerguang"));
		// Two slaps queued give a time scale of 2, the queue's length.
		Assert.Equal(2, Time.timeScale);
		roles.ShanErGuang2();
		Assert.True(Behind.Plays(roles.role2Animator, "Beishan2"));
		Assert.Equal("2", scene.controlPanel.scoreLabel.text);
	}

	[Fact]
	public void WrongButton_Role1ApplaudsAndTheRoundEndsWithTheErrorText()
	{
		Scene scene = Behind.Start("7");
		Behind.Tap(Behind.Lit("guzhanganniu"));
		Assert.True(Behind.Plays(scene.roleControl.role1Animator, "Guzhang"));
		Assert.True(scene.controlPanel.gameEndPanel.gameObject.activeSelf);
		Assert.Equal("亲，说好的扇耳光呢", scene.controlPanel.gameEndPanel.endTextLabel.text);
		Assert.Empty(Behind.Lit());
		// A score of 0 does not beat 7, so the saved best stays.
		Assert.Equal("7", Behind.Best());
	}

	[Fact]
	public void Timeout_NoTapWithinTheLimitOf2SecondsEndsTheRoundWithTheTimeoutText()
	{
		Scene scene = Behind.Start("7");
		ControlPanel panel = scene.controlPanel;
		// The limit runs on the wall clock, not Time.deltaTime: the test sleeps, then sends Update
		// by hand, because the inactive root is skipped by PlayerLoop.Step.
		Thread.Sleep(1000);
		scene.threeDScene.SendMessage("Update");
		Assert.StartsWith("1.", panel.timeLabel.text);
		Assert.False(panel.gameEndPanel.gameObject.activeSelf);

		// 1.0 s plus 1.1 s is past the 2 s limit.
		Thread.Sleep(1100);
		scene.threeDScene.SendMessage("Update");
		Assert.True(panel.gameEndPanel.gameObject.activeSelf);
		Assert.Equal("亲，你的动作太慢了", panel.gameEndPanel.endTextLabel.text);
		Assert.Empty(Behind.Lit());
	}

	[Fact]
	public void EndScreen_AsksForAnInterstitialOnlyOnceAProviderIsSetSavesABeatenBestAndRestarts()
	{
		// A saved best of 1 is beaten by two slaps; with no provider the end asks the activity for
		// nothing.
		Scene scene = Behind.Start("1");
		ControlPanel panel = scene.controlPanel;
		Behind.Tap(Behind.Lit("shanerguang"));
		Behind.Tap(Behind.Lit("shanerguang"));
		Behind.Tap(Behind.Lit("guzhanganniu"));
		Assert.Empty(Behind.activity.calls);
		Assert.Equal("2", Behind.Best());
		Assert.Equal("2", panel.maxScoreLabel.text);

		// The step sends Start to the end panel's script, shown by the round's end, before its
		// restart button is tapped.
		PlayerLoop.Step(Behind.frame);
		Behind.Tap(panel.gameEndPanel.restartListener);
		Assert.False(panel.gameEndPanel.gameObject.activeSelf);
		Assert.Equal("0", panel.scoreLabel.text);
		Assert.Equal(4, Behind.Lit().Length);

		// The provider is set only now, after Start; ending again is expected to ask for AD_360's
		// interstitial.
		Umeng.Analytics.OnlineConfig["16Cannel360"] = "AD_360";
		panel.GameEnd(true);
		Assert.Equal("showSpot(AD_360)", Behind.activity.calls.Last());
	}

	[Fact]
	public void QuitDialog_EscapeOpensItInTheCurrentLanguageAndClosesItCancelClosesItQuitReportsKill()
	{
		Scene scene = Behind.Start("7");
		// Set after Start, so the dialog is expected to read the language when it opens.
		GameConfig.singleton.curLanguage = enLanguage.EN;
		QuitPanel quit = scene.controlPanel.quitPanel;
		// Update is sent by hand to the inactive root so it sees the key; the Step then clears the
		// key, making each call one press.
		Action escape = () =>
		{
			Input.Press(KeyCode.Escape);
			scene.threeDScene.SendMessage("Update");
			PlayerLoop.Step(Behind.frame);
		};
		escape();
		Assert.True(quit.gameObject.activeSelf);
		Assert.Equal("Dear,You don't play?", quit.quitLabel.text);
		escape();
		Assert.False(quit.gameObject.activeSelf);

		escape();
		Behind.Tap(quit.cancleButtonListener);
		Assert.False(quit.gameObject.activeSelf);

		escape();
		Behind.Tap(quit.quitButtonListener);
		Assert.True(Application.hasQuit);
		Assert.Equal("onKillProcess()", Umeng.Analytics.Record.Last());
	}

	[Fact]
	public void Roles_Role1PlaysItsQueueAtTheQueuesLengthAndRole2OneClipThenBothStandBy()
	{
		Scene scene = Behind.Start(null);
		RoleControl roles = scene.roleControl;
		// Up to 100 steps of 0.1 s, each also sending Update to the root; each step adds 0.1 times
		// timeScale to the animators' normalizedTime.
		Func<Func<bool>, bool> frames = done =>
		{
			for (int i = 0; i < 100 && !done(); i++)
			{
				PlayerLoop.Step(0.1f);
				scene.threeDScene.SendMessage("Update");
			}
			return done();
		};
		roles.PlayShanErGuang();
		roles.PlayShanErGuang();
		roles.ShanErGuang1();
		Assert.Equal(2, Time.timeScale);
		Assert.True(Behind.Plays(roles.role1Animator, "Shanerguang1"));

		// Once role 1 reaches its second clip, one clip is left in the queue, and timeScale drops
		// back to 1.
		Assert.True(frames(() => Behind.Plays(roles.role1Animator, "Shanerguang2")));
		Assert.Equal(1, Time.timeScale);
		Assert.True(frames(() => Behind.Plays(roles.role1Animator, "Standby1")));
		Assert.True(Behind.Plays(roles.role2Animator, "Standby1"));

		roles.GuZhang();
		// Sounds are recorded in call order.
		roles.PlayShanErGuangSound();
		Assert.Equal(new[] { "guzhang", "erguang" }, roles.audioSource.played.Select(c => c.name));
	}

	[Fact]
	public void HitLabel_RisesAt100UnitsASecondAndDestroysItselfAtLocalY100()
	{
		Scene scene = Behind.Start("7");
		// Makes one hit label by hand without a round's slap.
		scene.roleControl.ShanErGuang2();
		HitControl label = UnityEngine.Object.FindObjectsOfType<HitControl>().Single();
		PlayerLoop.Step(0.5f);
		// At 100 units a second, a 0.5 s step lifts it to y 50 and the next to y 100.
		Assert.Equal(new Vector3(0, 50, 0), label.transform.localPosition);
		PlayerLoop.Step(0.5f);
		Assert.Equal(new Vector3(0, 100, 0), label.transform.localPosition);
		// At y 100 it destroys itself on the next frame, and FindObjectsOfType sees only live
		// objects.
		PlayerLoop.Step(Behind.frame);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<HitControl>());
	}
}
