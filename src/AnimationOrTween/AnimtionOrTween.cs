using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// UI events that can start a tween; the True and False variants fire on one edge of the event
	/// only.
	/// </summary>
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

	/// <summary>
	/// Direction that the tween should play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Moving in reverse direction (usually from the end toward the beginning).
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// Toggle between forward and reverse directions.
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Moving forward (from the beginning toward the end).
		/// </summary>

		Forward = 1,
	}

	/// <summary>
	/// EnableThenPlay and IgnoreDisabledState occupy separate bits, so the value can be tested as a
	/// flag.
	/// </summary>
	public enum EnableCondition
	{
		DoNothing			= 0,
		EnableThenPlay		= 1,
		IgnoreDisabledState = 1 << 1,
	}

	public enum DisableCondition
	{
		/// <summary>
		/// Do not disable the game object.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the object after the animation finishes playing in reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Disable the object after the animation finishes playing forward.
		/// </summary>

		DisableAfterForward = 1,
	}
}
