/*
 * The guide panel's OK button hides the panel and starts the first game through ControlPanel.
 */
using UnityEngine;

public class GuidPanel : MonoBehaviour {

	public UIEventListener okButtonListener;

	void Start()
	{
		okButtonListener.onClick = OnOkButtonClick;
	}
	void Update()
	{
	
	}

	void OnOkButtonClick(Object o)
	{
		gameObject.SetActive(false);
		ControlPanel.singleton.RestartGame();
	}
}
