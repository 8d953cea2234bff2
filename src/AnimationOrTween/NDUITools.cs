/*
 * Enums for UI tween playback: which input event triggers it, its direction, and whether targets
 * are enabled before playing or disabled afterwards.
 */
using UnityEngine;

#region OnClick
namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
	    OnHover,
	    OnPress,
	    OnHoverTrue,
	    OnHoverFalse,
	    OnPressTrue,
	    OnPressFalse,
	    OnActivate,
	    OnActivateTrue,
	    OnActivateFalse,
	    OnDoubleClick,
	    OnSelect,
	    OnSelectTrue,
	    OnSelectFalse,
	};

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	};

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Reverse and Forward here use the same values, -1 and 1, as Direction.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
#endregion
