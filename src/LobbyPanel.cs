/*
 * Slides two lobby halves toward the center at 500 units per second, checking only the left half's
 * x. Once that x reaches 0, both halves snap to the origin. Only then are the two buttons wired,
 * and each one shows the 3D scene and hides the lobby.
 */
using UnityEngine;

public class LobbyPanel : MonoBehaviour
{
	public Transform leftTransform;
	public Transform rightTransform;
	public UIEventListener leftListener;
	public UIEventListener rightListener;
	public GameObject threeDScene;

	bool openComplete = false;
	float moveSpeed = 500;

	void Start()
	{
	
	}
	void Update()
	{
		if (!openComplete)
		{
			if (leftTransform.localPosition.x < 0)
			{
				leftTransform.localPosition = new Vector3(leftTransform.localPosition.x + moveSpeed * Time.deltaTime, 0, 0);
				rightTransform.localPosition = new Vector3(rightTransform.localPosition.x - moveSpeed * Time.deltaTime, 0, 0);
			}
			else
			{
				leftTransform.localPosition = Vector3.zero;
				rightTransform.localPosition = Vector3.zero;
				openComplete = true;
				leftListener.onClick = LeftClick;
				rightListener.onClick = RightClick;
			}
		}
	}

	void LeftClick(GameObject g)
	{
		threeDScene.SetActive(true);
		gameObject.SetActive(false);
	}

	void RightClick(GameObject g)
	{
		threeDScene.SetActive(true);
		gameObject.SetActive(false);
	}
}
