using System;

namespace Soltebex
{
	/// <summary>
	/// Пороговые значения.
	/// </summary>
	[Serializable]
	public class Threshold
	{

		// Минимум.
		private int min;
		// Включает ли граница.
		private bool minEqualInc;
		// Максимум.
		private int max;
		// Включает ли граница.
		private bool maxEqualInc;
		// Отклонение.
		private ParameterDeviation deviation;
		// Параметр.
		private ParameterType parameter;
		// Время суток.
		private DayTime time;


		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="min">Минимум</param>
		/// <param name="minEqualInc">Включает ли граница.</param>
		/// <param name="max">Максимум</param>
		/// <param name="maxEqualInc">Включает ли граница</param>
		/// <param name="deviation">Отлобнение</param>
		/// <param name="parameter">Параметр.</param>
		/// <param name="time">Время суток.</param>
		public Threshold(int min, bool minEqualInc, int max, bool maxEqualInc, ParameterDeviation deviation, ParameterType parameter, DayTime time)
		{
			// Bounds are stored as given; nothing checks that min is below max, so an inverted
			// pair makes IsContain false for every value.
			this.min = min;
			this.minEqualInc = minEqualInc;
			this.max = max;
			this.maxEqualInc = maxEqualInc;
			this.deviation = deviation;
			this.parameter = parameter;
			this.time = time;
		}

		/// <summary>
		/// Проверяет попадает ли значение в пороговый интервал.
		/// </summary>
		/// <param name="value">Значение</param>
		/// <returns>true - попадает, false - не попадает</returns>
		public bool IsContain(int value) {
			// Each bound is strict or inclusive on its own flag, so neighbouring intervals can
			// share a boundary value without overlap, e.g. (135, 140] after [100, 135].
			bool min = this.minEqualInc ? this.min <= value : this.min < value;
			bool max = this.maxEqualInc ? value <= this.max : value < this.max;
			return min && max;
		}

		/// <summary>
		/// Возвращает строку представлющую объект.
		/// </summary>
		public override string ToString()
		{
			
			string r = string.Empty;

			// Определяем, отклонение.
			if (this.Deviation == ParameterDeviation.Lowered)
				r = "пониженное";
			else if (this.Deviation == ParameterDeviation.ProbablyLowered)
				r = "возможно пониженное";
			else if (this.Deviation == ParameterDeviation.Normal)
				r = "норма";
			else if (this.Deviation == ParameterDeviation.ProbablyHigher)
				r = "возможно повышенное";
			else if (this.Deviation == ParameterDeviation.Higher)
				r = "повышенное";

			// Формирование значения с минимумом и максимумом.
			string min = string.Empty;
			string max = string.Empty;

			// int.MinValue and int.MaxValue mean an open side and are left out of the text, so
			// "(≤135)" rather than a two-sided range.
			if (this.min != int.MinValue) min = GetSymbol(this.minEqualInc, true) + this.min;
			if (this.max != int.MaxValue) max = GetSymbol(this.maxEqualInc, false) + this.max;
			// When both sides are open this branch prints the raw int.MaxValue, because the max
			// side is only checked after min is found empty.
			if (min == string.Empty) return r + " (" + GetSymbol(this.maxEqualInc, false) + this.max + ")";
			else if (max == string.Empty) return r + " (" + GetSymbol(this.minEqualInc, true) + this.min + ")";
			else return r + " (" + min + " и " + max + ")";
		}

		/// <summary>
		/// Возвращает строку, представленющую интервал.
		/// </summary>
		public string GetRange() {

			// Формирование значения с минимумом и максимумом.
			string min = string.Empty;
			string max = string.Empty;

			// Same open-side rule as ToString, without the deviation word, e.g. "> 135 и ≤ 140"
			// with min 135 exclusive and max 140 inclusive.
			if (this.min != int.MinValue) min = GetSymbol(this.minEqualInc, true) + this.min;
			if (this.max != int.MaxValue) max = GetSymbol(this.maxEqualInc, false) + this.max;
			if (min == string.Empty) return GetSymbol(this.maxEqualInc, false) + this.max;
			else if (max == string.Empty) return GetSymbol(this.minEqualInc, true) + this.min;
			else return min + " и " + max;
		}

		/// <summary>
		/// Возвращает символ, соответствующий наличию равенсвта и типу границы.
		/// </summary>
		/// <param name="equal">Наличие равенства.</param>
		/// <param name="min">True - левая границы. False - правая граница.</param>
		private string GetSymbol(bool equal, bool min) {
			// The min flag selects the direction of the sign: a left bound reads as "value is
			// above", a right bound as "value is below".
			if (!min)  return equal ? "≤" : "<";
			else return equal ? "≥" : ">";
		}
		
		/// <summary>
		/// Минимум значения.
		/// </summary>
		public int Min
		{
			get { return this.min; }
			set { this.min = value; }
		}

		/// <summary>
		/// Включает или нет левую границу.
		/// </summary>
		public bool MinEqualInc
		{
			get { return this.minEqualInc; }
			set { this.minEqualInc = value; }
		}

		/// <summary>
		/// Максимум значения.
		/// </summary>
		public int Max
		{
			get { return this.max; }
			set { this.max = value; }
		}

		/// <summary>
		/// Включает или нет правую границу.
		/// </summary>
		public bool MaxEqualInc
		{
			get { return this.maxEqualInc; }
			set { this.maxEqualInc = value; }
		}

		/// <summary>
		/// Отклонение.
		/// </summary>
		public ParameterDeviation Deviation
		{
			get { return this.deviation; }
			set { this.deviation = value; }
		}

		/// <summary>
		/// Параметр.
		/// </summary>
		public ParameterType Parameter
		{
			get { return this.parameter; }
			set { this.parameter = value; }
		}

		/// <summary>
		/// Время суток.
		/// </summary>
		public DayTime Time
		{
			get { return this.time; }
			set { this.time = value; }
		}

		/// <summary>
		/// Создает пороговое значение, являющегося идентичной копией.
		/// </summary>
		public Threshold Clone()
		{
			// All fields are value types, so the copy shares no state with the source.
			return new Threshold(this.min, this.minEqualInc, this.max, this.maxEqualInc, this.deviation, this.parameter, this.time);
		}
	}
}
