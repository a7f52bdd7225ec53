namespace Soltebex
{
	/// <summary>
	/// Манжета (байт монитора 0..3).
	/// </summary>
	public enum Cuff
	{
		/// <summary>
		/// Взрослая средняя.
		/// </summary>
		Average,
		/// <summary>
		/// Взрослая большая.
		/// </summary>
		Big,
		/// <summary>
		/// Детская средняя.
		/// </summary>
		ChildAverage,
		/// <summary>
		/// Детская большая.
		/// </summary>
		ChildBig
	}
}
