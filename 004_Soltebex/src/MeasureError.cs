namespace Soltebex
{
	/// <summary>
	/// Код ошибки измерения.
	/// </summary>
	/// <remarks>
	/// Значения до 0xEF - байты, которые записывает монитор (0x51, 0x52 и 0x54 - ошибки без данных
	/// ступенек); значения от 0xF0 назначает программа, монитор их не пишет.
	/// </remarks>
	public enum MeasureError : byte
	{
		/// <summary>
		/// Ошибки нет (байт монитора 0).
		/// </summary>
		None = 0,
		/// <summary>
		/// Измерение отменено (байт монитора 0x53, такое измерение не пишет ступенек).
		/// </summary>
		Canceled = 0x53,
		/// <summary>
		/// Удалено пользователем.
		/// </summary>
		UserDeleted = 0xF0,
		/// <summary>
		/// Отбраковано: САД или ДАД вне пределов отбраковки сеанса.
		/// </summary>
		OutOfDropLimits = 0xF1
	}
}
