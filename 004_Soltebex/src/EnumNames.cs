namespace Soltebex
{
	/// <summary>
	/// Русские названия перечислений, как их показывают диалоги порогов.
	/// </summary>
	public static class EnumNames
	{
		/// <summary>
		/// Название отклонения.
		/// </summary>
		public static string GetDeviationString(ParameterDeviation d)
		{
			switch (d)
			{
				case ParameterDeviation.Lowered: return "пониженное";
				case ParameterDeviation.ProbablyLowered: return "возможно пониженное";
				case ParameterDeviation.Normal: return "норма";
				case ParameterDeviation.ProbablyHigher: return "возможно повышенное";
				case ParameterDeviation.Higher: return "повышенное";
				default: return d.ToString();
			}
		}

		/// <summary>
		/// Краткое название параметра (редактор порога отводит под него узкую метку).
		/// </summary>
		public static string GetParameterName(ParameterType p)
		{
			switch (p)
			{
				case ParameterType.SAD: return "САД";
				case ParameterType.SrAD: return "СрАД";
				case ParameterType.DAD: return "ДАД";
				case ParameterType.PAD: return "ПАД";
				case ParameterType.VAR1SAD: return "ВСР САД";
				case ParameterType.VAR1DAD: return "ВСР ДАД";
				case ParameterType.IVSAD: return "ИВ САД";
				case ParameterType.IVDAD: return "ИВ ДАД";
				case ParameterType.IISAD: return "ИИ САД";
				case ParameterType.IIDAD: return "ИИ ДАД";
				case ParameterType.UPSAD: return "УП САД";
				case ParameterType.UPDAD: return "УП ДАД";
				case ParameterType.SUPSAD: return "СУП САД";
				case ParameterType.SUPDAD: return "СУП ДАД";
				case ParameterType.SNSSAD: return "СНС САД";
				case ParameterType.SNSDAD: return "СНС ДАД";
				default: return p.ToString();
			}
		}

		/// <summary>
		/// Название времени суток.
		/// </summary>
		public static string GetDayTimeString(DayTime t)
		{
			switch (t)
			{
				case DayTime.Day: return "день";
				case DayTime.Night: return "ночь";
				case DayTime.Round: return "сутки";
				default: return t.ToString();
			}
		}
	}
}
