/*
 * Quit confirmation panel. Awake looks up the label text for the current language, Quit exits the
 * application, and Cancel only hides the panel, which ControlPanel also does on Escape.
 */
using UnityEngine;
using CommonDll;

public class QuitPanel : MonoBehaviour
{
	public UIEventListener quitButtonListener;
	public UIEventListener cancleButtonListener;
	public UILabel quitLabel;

	void Awake()
	{
		quitLabel.text = GameConfig.singleton.allLanguageStrings[GameConfig.singleton.curLanguage][enGameString.QuitText];
	}
	void Start()
	{
		quitButtonListener.onClick = OnQuitClick;
		cancleButtonListener.onClick = OnCancleClick;
	}
	void Update()
	{

	}
	void OnEnable()
	{

	}

	void OnQuitClick(Object obj)
	{
		Application.Quit();
	}

	public void OnCancleClick(Object obj)
	{
		gameObject.SetActive(false);
	}
}
