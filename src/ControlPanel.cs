/*
 * Runs the tap game on a 5-by-4 grid of buttons that is created once and kept hidden. Each round
 * shows four random buttons: one has the correct sprite and three have the wrong one. Tapping the
 * correct one scores and starts a new round. Tapping a wrong one, or waiting past a time limit
 * that keeps shrinking, ends the game. The best score is kept in a file under the persistent data
 * path, and a best score of zero shows the guide panel instead of starting play. Awake also
 * creates the analytics and ad singleton that the ad calls depend on.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CommonDll;

public class ControlPanel : MonoBehaviour
{
	const float sizeX = 200;
	const float sizeY = 400;
	const float spaceX = 100;
	const float spaceY = 100;
	const float startTime = 2f;
	const float minTime = 0.4f;
	const float disppearTime = 1.6f;
	const int xCount = 4;

	public RoleControl roleControl;
	public UnityEngine.Object buttonPrefab;
	public UnityEngine.Object preHitLabel;
	public Transform erguang1HitPosition;
	public Transform erguang2HitPosition;
	public UILabel scoreLabel;
	public UILabel maxScoreLabel;
	public UILabel timeLabel;
	public GameEndPanel gameEndPanel;
	public QuitPanel quitPanel;
	public GuidPanel guidPanel;
	int yCount = 5;
	int score;
	List<ControlButton> controlButtons = new List<ControlButton>();
	DateTime startTimeValue;
	DateTime buttonCreateTime = DateTime.MinValue;
	bool isRunning;
	float nextTimeValue = startTime;
	string persistentPath;

	const string erguangDefault = "shanerguang";
	const string guzhang = "guzhanganniu";
	const string maxScorePath = "MaxScore.txt";
	int maxScore;

	public static ControlPanel singleton;

	void Awake()
	{
		UmengControl.singleton = new UmengControl(CommonMethod.DeCrypt("009111071046093106031101083103053097093103"), "YOUR_UMENG_APP_KEY", string.Empty, enChannel.Cannel360.ToString(), "16");
		UmengControl.singleton.AddAdData(enADType.APPX, "YOUR_APPX_APP_ID", "YOUR_APPX_KEY");
		UmengControl.singleton.AddAdData(enADType.SSP, "YOUR_SSP_APP_ID", "YOUR_SSP_KEY");
		UmengControl.singleton.AddAdData(enADType.AD_360, "YOUR_360_APP_ID", string.Empty);
		UmengControl.singleton.InitAd();
		singleton = this;
	}
	void Start()
	{
		persistentPath = Application.persistentDataPath;
		for (int i = 0; i < yCount; i++)
		{
			for (int j = 0; j < xCount; j++)
			{
				GameObject g = NGUITools.AddChild(gameObject, buttonPrefab as GameObject);
				// Row i moves left by spaceX and column j moves down by spaceY. For example, i=1
				// and j=2 give local position (100, -280).
				g.transform.localPosition = new Vector3(sizeX - i * spaceX, sizeY - j * spaceY - 480, 0);
				g.SetActive(false);
				ControlButton controlButton = g.GetComponent<ControlButton>();
				controlButton.buttonListener.onClick = OnButtonClick;
				controlButtons.Add(controlButton);
			}
		}
		// The stored text must parse as an integer, and a best score of 0 is treated as a first
		// run.
		maxScore = int.Parse(FileControl.ReadFlile(persistentPath, maxScorePath));
		if (maxScore == 0)
		{
			guidPanel.gameObject.SetActive(true);
		}
		else
		{
			RestartGame();
		}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (quitPanel.gameObject.activeSelf)
			{
				quitPanel.OnCancleClick(null);
			}
			else
			{
				quitPanel.gameObject.SetActive(true);
			}
		}
		if (!isRunning)
		{
			return;
		}
		// The limit is measured from the latest NewButton call, so every correct tap restarts it.
		// It uses DateTime, so RoleControl's Time.timeScale changes do not affect it.
		if ((DateTime.Now - buttonCreateTime).TotalSeconds >= nextTimeValue)
		{
			GameEnd(true);
		}
		float timeValue = (float)(DateTime.Now - startTimeValue).TotalSeconds;
		timeLabel.text = timeValue.ToString("0.0") + "S";
		// The limit is (10 - log base 1.6 of t) / 10 * 2 seconds for elapsed time t. Below 1 s the
		// log is negative, so the limit starts above 2 s. At t = 1.6 s it is 1.8 s. Near 43 s it
		// reaches 0.4 s, and from then on it is held at minTime.
		if (nextTimeValue > minTime)
		{
			nextTimeValue = ((10 - Mathf.Log(timeValue, disppearTime)) / 10f) * startTime;
		}
		else
		{
			nextTimeValue = minTime;
		}
	}

	public void RestartGame()
	{
		score = 0;
		timeLabel.text = "0S";
		maxScoreLabel.text = maxScore.ToString();
		scoreLabel.text = score.ToString();
		startTimeValue = DateTime.Now;
		nextTimeValue = startTime;
		isRunning = true;
		maxScoreLabel.text = maxScore.ToString();
		NewButton();
	}
	public void GameEnd(bool isTimeOut)
	{
		HideButton();
		isRunning = false;
		gameEndPanel.gameObject.SetActive(true);
		if (isTimeOut)
		{
			gameEndPanel.endTextLabel.text = GameConfig.singleton.GetGameString(enGameString.GameEndTimeOut);
		}
		else
		{
			gameEndPanel.endTextLabel.text = GameConfig.singleton.GetGameString(enGameString.GameEndErrorButton);
		}
		// Only a new record is written to the file and shown on the label.
		if (score > maxScore)
		{
			maxScore = score;
			FileControl.WriteFile(persistentPath, maxScorePath, maxScore.ToString());
			maxScoreLabel.text = score.ToString();
		}
	}
	void OnButtonClick(GameObject g)
	{
		HideButton();
		// The tapped button is judged by the sprite name that NewButton gave it.
		if (g.GetComponent<ControlButton>().uiSprite.spriteName == erguangDefault)
		{
			score++;
			NewButton();
			// When an ad provider is active, the role animation is queued and the score label is
			// refreshed later by ShanErGuang1 or ShanErGuang2, called through RoleControl.
			// Otherwise only the sound plays and the label updates now.
			if (UmengControl.singleton.curAdType != enADType.NULL)
			{
				roleControl.PlayShanErGuang();
			}
			else
			{
				roleControl.PlayShanErGuangSound();
				scoreLabel.text = score.ToString();
			}
		}
		else if (g.GetComponent<ControlButton>().uiSprite.spriteName == guzhang)
		{
			roleControl.Role1PlayAnimatorCheck(RoleControl.guzhang);
			GameEnd(false);
		}
	}

	public void ShanErGuang1()
	{
		NGUITools.AddChild(erguang1HitPosition.gameObject, preHitLabel as GameObject);
		scoreLabel.text = score.ToString();
	}
	public void ShanErGuang2()
	{
		NGUITools.AddChild(erguang2HitPosition.gameObject, preHitLabel as GameObject);
		scoreLabel.text = score.ToString();
	}

	void NewButton()
	{
		HideButton();
		// Draws from a copy of the list and removes each pick, so the four shown buttons are
		// distinct. The first draw gets the correct sprite and the other three get the wrong one.
		List<ControlButton> buttonList = new List<ControlButton>();
		buttonList.AddRange(controlButtons);
		for (int i = 0; i < 4; i++)
		{
			int randomIndex = CommonFunction.RandomInt(0, buttonList.Count);
			buttonList[randomIndex].gameObject.SetActive(true);
			if (i == 0)
			{
				buttonList[randomIndex].uiSprite.spriteName = erguangDefault;
			}
			else
			{
				buttonList[randomIndex].uiSprite.spriteName = guzhang;
			}
			buttonList.RemoveAt(randomIndex);
		}
		// Stamping the time here gives each new round its full time limit.
		buttonCreateTime = DateTime.Now;
	}
	void HideButton()
	{
		foreach (ControlButton item in controlButtons)
		{
			item.gameObject.SetActive(false);
		}
	}
}
