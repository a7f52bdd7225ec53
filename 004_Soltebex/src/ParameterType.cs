namespace Soltebex
{
	/// <summary>
	/// Параметр мониторирования. Порядок объявления - порядок в диалоге порогов.
	/// </summary>
	public enum ParameterType
	{
		/// <summary>
		/// Систолическое АД.
		/// </summary>
		SAD,
		/// <summary>
		/// Среднее АД.
		/// </summary>
		SrAD,
		/// <summary>
		/// Диастолическое АД.
		/// </summary>
		DAD,
		/// <summary>
		/// Пульсовое АД.
		/// </summary>
		PAD,
		/// <summary>
		/// Вариабельность САД.
		/// </summary>
		VAR1SAD,
		/// <summary>
		/// Вариабельность ДАД.
		/// </summary>
		VAR1DAD,
		/// <summary>
		/// Индекс вариации САД.
		/// </summary>
		IVSAD,
		/// <summary>
		/// Индекс вариации ДАД.
		/// </summary>
		IVDAD,
		/// <summary>
		/// Индекс интеграции САД.
		/// </summary>
		IISAD,
		/// <summary>
		/// Индекс интеграции ДАД.
		/// </summary>
		IIDAD,
		/// <summary>
		/// Величина утреннего подъема САД.
		/// </summary>
		UPSAD,
		/// <summary>
		/// Величина утреннего подъема ДАД.
		/// </summary>
		UPDAD,
		/// <summary>
		/// Скорость утреннего подъема САД.
		/// </summary>
		SUPSAD,
		/// <summary>
		/// Скорость утреннего подъема ДАД.
		/// </summary>
		SUPDAD,
		/// <summary>
		/// Степень ночного снижения САД.
		/// </summary>
		SNSSAD,
		/// <summary>
		/// Степень ночного снижения ДАД.
		/// </summary>
		SNSDAD
	}
}
