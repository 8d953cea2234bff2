// Stand-in for NGUI, the game's UI library: only the members that the scripts call. Nothing is
// drawn; a tap on a widget is the message OnClick sent to its object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public static class NGUITools
{
	/// <summary>Copies the prefab under the parent and returns the copy.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject child = Object.Instantiate(prefab);
		child.transform.parent = parent.transform;
		return child;
	}
}
