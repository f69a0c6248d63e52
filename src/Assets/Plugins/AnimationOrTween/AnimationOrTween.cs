namespace AnimationOrTween {
	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are -1 and 1, the same numbers DisableCondition uses for them.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	// What to do if the tweener is disabled
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
	
	// What to do with the tweener after it's finished
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Playback trigger. Can be used for sounds, tweening, animation, particle effects, etc.
	/// </summary>
	public enum Trigger
	{
		/// <summary>
		/// Unity saves enum fields by number, so add new triggers only at the end.
		/// </summary>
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
		OnSelectFalse
	}
}
