/*
 * Defines enums for playback direction, the input events that can trigger playback, and disable or
 * enable handling around playback. Direction and disable values share a -1, 0, 1 scheme, with
 * reverse negative and forward positive.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}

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
	}
}

namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}

namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
