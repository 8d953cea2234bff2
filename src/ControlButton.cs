using UnityEngine;

//控制按钮脚本
public class ControlButton : MonoBehaviour {

    //button控件
    public UIEventListener buttonListener;
    //图片控件
    public UISprite uiSprite;

	// Use this for initialization
	void Start () {

	}

    /// <summary>
    /// The buttonListener and uiSprite fields are assigned in the Inspector.
    /// </summary>
    void Update()
    {

    }
}
