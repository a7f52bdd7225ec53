namespace Soltebex
{
	/// <summary>
	/// Отклонение параметра. Первым стоит ProbablyLowered: default(ParameterDeviation) означает
	/// его (недостаточное ночное снижение, "нондиппер").
	/// </summary>
	public enum ParameterDeviation
	{
		/// <summary>
		/// Возможно пониженное.
		/// </summary>
		ProbablyLowered,
		/// <summary>
		/// Пониженное.
		/// </summary>
		Lowered,
		/// <summary>
		/// Норма.
		/// </summary>
		Normal,
		/// <summary>
		/// Возможно повышенное.
		/// </summary>
		ProbablyHigher,
		/// <summary>
		/// Повышенное.
		/// </summary>
		Higher
	}
}
