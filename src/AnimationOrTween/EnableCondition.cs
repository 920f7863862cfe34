namespace AnimationOrTween
{
	/// <summary>
	/// Condition that will be checked before playing the animation.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Explicit values keep stored settings valid if the members are reordered.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
