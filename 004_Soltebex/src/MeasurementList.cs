using System;
using System.Collections.Generic;
using ZedGraph;

namespace Soltebex
{
	/// <summary>
	/// Список измерений, упорядоченный по времени, со статистикой по нему.
	/// </summary>
	/// <remarks>
	/// Время и площадь выше или ниже порога считаются по ломаной, соединяющей соседние измерения:
	/// на отрезке, где значение пересекает порог, точка пересечения находится линейной
	/// интерполяцией. Время - в часах, площадь - в мм рт. ст. · ч.
	/// </remarks>
	public class MeasurementList : List<Measurement>
	{
		/// <summary>
		/// Конструктор пустого списка.
		/// </summary>
		public MeasurementList()
		{
		}

		/// <summary>
		/// Конструктор списка из данных измерений.
		/// </summary>
		public MeasurementList(IEnumerable<Measurement> items)
			: base(items)
		{
		}

		/// <summary>
		/// Значение параметра измерения: САД, СрАД, ДАД или ПАД.
		/// </summary>
		internal static int GetValue(Measurement m, ParameterType p)
		{
			switch (p)
			{
				case ParameterType.SAD: return m.SAD;
				case ParameterType.SrAD: return m.SrAD;
				case ParameterType.DAD: return m.DAD;
				case ParameterType.PAD: return m.PAD;
			}
			throw new ArgumentException("Параметр не измеряется монитором: " + p, "p");
		}

		/// <summary>
		/// График параметра: X - время измерения (DateTime.ToBinary), Y - значение.
		/// </summary>
		public Graph GetGraph(ParameterType p)
		{
			PointPairList points = new PointPairList();
			foreach (Measurement m in this)
				points.Add(m.DateTime.ToBinary(), GetValue(m, p));
			return new Graph(points);
		}

		/// <summary>
		/// Измерение, в поле параметра p которого стоит среднее значение параметра по списку,
		/// округленное до целого, половина - вверх (0 для пустого списка).
		/// </summary>
		public Measurement GetAverage(ParameterType p)
		{
			double sum = 0;
			foreach (Measurement m in this)
				sum += GetValue(m, p);
			byte average = (byte)(Count == 0 ? 0 : sum / Count + 0.5);

			Measurement result = new Measurement();
			switch (p)
			{
				case ParameterType.SAD: result.SAD = average; break;
				case ParameterType.SrAD: result.SrAD = average; break;
				case ParameterType.DAD: result.DAD = average; break;
				default: throw new ArgumentException("Среднее считается для САД, СрАД и ДАД", "p");
			}
			return result;
		}

		/// <summary>
		/// Площадь над порогом thr, мм рт. ст. · ч.
		/// </summary>
		public double CalculateHigherArea(ParameterType p, int thr)
		{
			return Integrate(p, thr, 1, true);
		}

		/// <summary>
		/// Число измерений со значением выше max.
		/// </summary>
		public int GetHigherMeasurementsCount(ParameterType p, int max)
		{
			return this.FindAll(m => GetValue(m, p) > max).Count;
		}

		/// <summary>
		/// Время, в течение которого значение выше max, ч.
		/// </summary>
		public double GetHigherMeasuresTime(ParameterType p, int max)
		{
			return Integrate(p, max, 1, false);
		}

		/// <summary>
		/// Площадь под порогом thr, мм рт. ст. · ч.
		/// </summary>
		public double CalculateLowerArea(ParameterType p, int thr)
		{
			return Integrate(p, thr, -1, true);
		}

		/// <summary>
		/// Число измерений со значением ниже thr.
		/// </summary>
		public int GetLowerMeasurementsCount(ParameterType p, int thr)
		{
			return this.FindAll(m => GetValue(m, p) < thr).Count;
		}

		/// <summary>
		/// Время, в течение которого значение ниже thr, ч.
		/// </summary>
		public double GetLowerMeasuresTime(ParameterType p, int thr)
		{
			return Integrate(p, thr, -1, false);
		}

		/// <summary>
		/// Время от первого до последнего измерения, ч.
		/// </summary>
		internal double GetDuration()
		{
			return Count < 2 ? 0 : (this[Count - 1].DateTime - this[0].DateTime).TotalHours;
		}

		/// <summary>
		/// Делит список на отрезки подряд идущих измерений, лежащих в дневном (DayTime.Day) или
		/// ночном (DayTime.Night) периоде суток day; DayTime.Round дает весь список одним
		/// отрезком. Так время и площадь не тянутся через промежуток другого периода.
		/// </summary>
		internal List<MeasurementList> Split(Day day, DayTime time)
		{
			List<MeasurementList> runs = new List<MeasurementList>();
			MeasurementList run = null;
			foreach (Measurement m in this)
			{
				if (time != DayTime.Round && day.IsDay(m.DateTime) != (time == DayTime.Day))
				{
					run = null;
					continue;
				}
				if (run == null)
				{
					run = new MeasurementList();
					runs.Add(run);
				}
				run.Add(m);
			}
			return runs;
		}

		/// <summary>
		/// Интеграл по времени превышения значения над порогом (sign = 1) или порога над
		/// значением (sign = -1): площадь, если area, иначе время.
		/// </summary>
		private double Integrate(ParameterType p, int thr, int sign, bool area)
		{
			double result = 0;
			for (int i = 1; i < Count; i++)
			{
				double hours = (this[i].DateTime - this[i - 1].DateTime).TotalHours;
				double e0 = sign * (GetValue(this[i - 1], p) - thr);
				double e1 = sign * (GetValue(this[i], p) - thr);
				if (e0 <= 0 && e1 <= 0)
					continue;
				if (e0 < 0 || e1 < 0)
				{
					// Порог пересекается: берется только часть отрезка по нужную сторону порога.
					double top = Math.Max(e0, e1);
					hours *= top / (top - Math.Min(e0, e1));
					e0 = top;
					e1 = 0;
				}
				result += area ? (e0 + e1) / 2 * hours : hours;
			}
			return result;
		}
	}
}
