namespace Soltebex
{
	/// <summary>
	/// Рука, на которой стоит манжета (байт монитора: 0 - левая, 1 - правая).
	/// </summary>
	public enum Hand
	{
		/// <summary>
		/// Левая.
		/// </summary>
		Left,
		/// <summary>
		/// Правая.
		/// </summary>
		Right
	}
}
