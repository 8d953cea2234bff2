/*
 * Each time this end panel is enabled it requests an ad, and its restart button restarts the game
 * and hides the panel.
 */
using UnityEngine;

public class GameEndPanel : MonoBehaviour
{
	public UIEventListener restartListener;
	public UILabel endTextLabel;

	void Start()
	{
		restartListener.onClick = OnRestartClick;
	}
	void OnEnable()
	{
		AdControl.singleton.ShowSpot();
	}
	void Update()
	{

	}

	void OnRestartClick(Object o)
	{
		ControlPanel.singleton.RestartGame();
		gameObject.SetActive(false);
	}
}
