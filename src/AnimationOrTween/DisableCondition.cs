namespace AnimationOrTween
{
	/// <summary>
	/// Condition that will cause the tweened object to be disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches the Direction after which the object is disabled.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
