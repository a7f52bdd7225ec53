namespace Soltebex
{
	/// <summary>
	/// Время суток.
	/// </summary>
	public enum DayTime
	{
		/// <summary>
		/// День.
		/// </summary>
		Day,
		/// <summary>
		/// Ночь.
		/// </summary>
		Night,
		/// <summary>
		/// Сутки целиком.
		/// </summary>
		Round
	}
}
