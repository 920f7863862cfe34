namespace AnimationOrTween
{
	/// <summary>
	/// Direction animation should play in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the playback direction, and zero means toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
