/*
 * Holds a named, serializable table of Threshold intervals, each tagged with a parameter type, a
 * time of day and a deviation class. A value is classified by scanning the table for the first
 * interval that matches its parameter and time and contains it. The public constructor fills the
 * default table. The private constructor starts an empty list, which Clone fills with copies of
 * each threshold. Lookups walk the list in insertion order, so when intervals overlap, the entry
 * added first wins. Name is stored only for display through ToString.
 */
using System;
using System.Collections.Generic;

namespace Soltebex
{
	/// <summary>
	/// Список пороговых значений.
	/// </summary>
	[Serializable]
	public class ThresholdList
	{

		// Пороговые значения.
		private List<Threshold> thresholds;

		// Название параметра.
		private string name = string.Empty;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public ThresholdList()
		{
			// The list must exist before any AddThreshold call, because each call appends to it.
			this.thresholds = new List<Threshold>();

			// САД
			// День
			this.AddThreshold(int.MinValue, true, 100, false, ParameterDeviation.Lowered      , ParameterType.SAD, DayTime.Day);
			// Neighbouring SAD day rows meet without gaps because their inclusive flags alternate.
			// For example, 100 falls outside Lowered (max 100 exclusive) and into Normal (min 100
			// inclusive). Also, 135 stays Normal (max inclusive), while 136 goes to ProbablyHigher
			// (min 135 exclusive).
			this.AddThreshold(    100, true, 135,  true, ParameterDeviation.Normal       , ParameterType.SAD, DayTime.Day);
			this.AddThreshold(    135, false, 140,  true, ParameterDeviation.ProbablyHigher, ParameterType.SAD, DayTime.Day);
			// int.MaxValue as max, and int.MinValue as min, mark an open side. Threshold.ToString
			// and GetRange then print only the other bound. With maxEqualInc false, a value of
			// exactly int.MaxValue matches no row here, so GetThreshold returns null for it.
			this.AddThreshold(    140, false, int.MaxValue, false, ParameterDeviation.Higher         , ParameterType.SAD, DayTime.Day);
			// Ночь
			this.AddThreshold(int.MinValue, false,  85, false, ParameterDeviation.Lowered      , ParameterType.SAD, DayTime.Night);
			// The night bands are lower than the day bands. A value of 85 is Normal here, since
			// the Lowered row excludes 85, whereas during the day 85 would be Lowered.
			this.AddThreshold(     85,  true, 120,  true, ParameterDeviation.Normal       , ParameterType.SAD, DayTime.Night);
			this.AddThreshold(    120, false, 125,  true, ParameterDeviation.ProbablyHigher, ParameterType.SAD, DayTime.Night);
			this.AddThreshold(    125, false, int.MaxValue, false, ParameterDeviation.Higher         , ParameterType.SAD, DayTime.Night);
			// Средние
			this.AddThreshold(int.MinValue, false, 130,  true, ParameterDeviation.Normal       , ParameterType.SAD, DayTime.Round);
			this.AddThreshold(   130, false, 135,  true, ParameterDeviation.ProbablyHigher, ParameterType.SAD, DayTime.Round);
			this.AddThreshold(   135, false, int.MaxValue, false, ParameterDeviation.Higher         , ParameterType.SAD, DayTime.Round);

			// ДАД
			// День
			this.AddThreshold(int.MinValue, false,  65, false, ParameterDeviation.Lowered      , ParameterType.DAD, DayTime.Day);
			// The DAD day bands follow the same pattern as SAD: 65 is the first Normal value, 85
			// the last Normal, 86 to 90 ProbablyHigher, and 91 or more Higher.
			this.AddThreshold(     65,  true,  85,  true, ParameterDeviation.Normal       , ParameterType.DAD, DayTime.Day);
			this.AddThreshold(     85, false,  90,  true, ParameterDeviation.ProbablyHigher, ParameterType.DAD, DayTime.Day);
			this.AddThreshold(     90, false, int.MaxValue, false, ParameterDeviation.Higher         , ParameterType.DAD, DayTime.Day);
			// Ночь
			this.AddThreshold(int.MinValue, false,  48, false, ParameterDeviation.Lowered      , ParameterType.DAD, DayTime.Night);
			// In the DAD night bands, 48 through 70 is Normal, so 47 is Lowered and 71 is
			// ProbablyHigher.
			this.AddThreshold(     48,  true,  70,  true, ParameterDeviation.Normal       , ParameterType.DAD, DayTime.Night);
			this.AddThreshold(     70, false,  75,  true, ParameterDeviation.ProbablyHigher, ParameterType.DAD, DayTime.Night);
			this.AddThreshold(     75, false, int.MaxValue, false, ParameterDeviation.Higher         , ParameterType.DAD, DayTime.Night);
			// Средние
			this.AddThreshold(int.MinValue, false, 80,  true, ParameterDeviation.Normal       , ParameterType.DAD, DayTime.Round);
			// The round-the-clock DAD set again has no Lowered row. Any value up to 80 is Normal.
			this.AddThreshold(     80, false, 85,  true, ParameterDeviation.ProbablyHigher, ParameterType.DAD, DayTime.Round);
			this.AddThreshold(     85, false, int.MaxValue, false, ParameterDeviation.Higher         , ParameterType.DAD, DayTime.Round);

			// ПАД
			this.AddThreshold(int.MinValue, false, 53,  true, ParameterDeviation.Normal       , ParameterType.PAD, DayTime.Round);
			// PAD has only Round rows, so looking it up with Day or Night finds nothing and
			// returns null.
			this.AddThreshold(     53, false, int.MaxValue,  false, ParameterDeviation.Higher         , ParameterType.PAD, DayTime.Round);

			// ВСР САД
			// День
			this.AddThreshold(int.MinValue, false,  15,  true, ParameterDeviation.Normal       , ParameterType.VAR1SAD, DayTime.Day);
			// The VAR1 parameters only have Day and Night rows. A Round lookup for them returns
			// null.
			this.AddThreshold(     15, false, int.MaxValue, false, ParameterDeviation.Higher         , ParameterType.VAR1SAD, DayTime.Day);
			// Ночь
			this.AddThreshold(int.MinValue, false,  15,  true, ParameterDeviation.Normal       , ParameterType.VAR1SAD, DayTime.Night);
			this.AddThreshold(     15, false, int.MaxValue, false, ParameterDeviation.Higher         , ParameterType.VAR1SAD, DayTime.Night);
			
			// ВСР ДВД
			// День
			this.AddThreshold(int.MinValue, false,  14,  true, ParameterDeviation.Normal       , ParameterType.VAR1DAD, DayTime.Day);
			this.AddThreshold(      14, false, int.MaxValue, false, ParameterDeviation.Higher         , ParameterType.VAR1DAD, DayTime.Day);
			// Ночь
			this.AddThreshold(int.MinValue, false,  12,  true, ParameterDeviation.Normal       , ParameterType.VAR1DAD, DayTime.Night);
			this.AddThreshold(      12, false, int.MaxValue, false, ParameterDeviation.Higher         , ParameterType.VAR1DAD, DayTime.Night);

			// индекс вариации САД
			// Дневные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IVSAD, DayTime.Day);
			// The variation and integration indices share one three-band split for every time of
			// day. Values up to 15 are Normal, 16 to 30 ProbablyHigher, and above 30 Higher; for
			// example, 30 is ProbablyHigher and 31 is Higher.
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IVSAD, DayTime.Day);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IVSAD, DayTime.Day);
			// Ночные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IVSAD, DayTime.Night);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IVSAD, DayTime.Night);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IVSAD, DayTime.Night);
			// Суточные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IVSAD, DayTime.Round);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IVSAD, DayTime.Round);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IVSAD, DayTime.Round);

			// индекс вариации ДАД
			// Дневные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IVDAD, DayTime.Day);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IVDAD, DayTime.Day);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IVDAD, DayTime.Day);
			// Ночные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IVDAD, DayTime.Night);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IVDAD, DayTime.Night);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IVDAD, DayTime.Night);
			// Суточные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IVDAD, DayTime.Round);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IVDAD, DayTime.Round);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IVDAD, DayTime.Round);
			
			// индекс интерграции САД
			// Дневные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IISAD, DayTime.Day);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IISAD, DayTime.Day);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IISAD, DayTime.Day);
			// Ночные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IISAD, DayTime.Night);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IISAD, DayTime.Night);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IISAD, DayTime.Night);
			// Суточные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IISAD, DayTime.Round);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IISAD, DayTime.Round);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IISAD, DayTime.Round);

			// индекс интерграции ДАД
			// Дневные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IIDAD, DayTime.Day);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IIDAD, DayTime.Day);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IIDAD, DayTime.Day);
			// Ночные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IIDAD, DayTime.Night);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IIDAD, DayTime.Night);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IIDAD, DayTime.Night);
			// Суточные
			this.AddThreshold(int.MinValue, false, 15, true, ParameterDeviation.Normal, ParameterType.IIDAD, DayTime.Round);
			this.AddThreshold(15, false, 30, true, ParameterDeviation.ProbablyHigher, ParameterType.IIDAD, DayTime.Round);
			this.AddThreshold(30, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.IIDAD, DayTime.Round);
			
			// УИ САД
			this.AddThreshold(int.MinValue, false, 56, true, ParameterDeviation.Normal, ParameterType.UPSAD, DayTime.Round);
			// The UP parameters use two bands over Round only: SAD up to 56 is Normal, and 57 or
			// more is Higher.
			this.AddThreshold(56, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.UPSAD, DayTime.Round);

			// УИ ДАД
			this.AddThreshold(int.MinValue, false, 36, true, ParameterDeviation.Normal, ParameterType.UPDAD, DayTime.Round);
			this.AddThreshold(36, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.UPDAD, DayTime.Round);

			// СУИ САД
			this.AddThreshold(int.MinValue, false, 10, true, ParameterDeviation.Normal, ParameterType.SUPSAD, DayTime.Round);
			// The SUP parameters also use two bands over Round only, split at 10 for SAD and at 6
			// for DAD.
			this.AddThreshold(10, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.SUPSAD, DayTime.Round);

			// СУИ ДАД
			this.AddThreshold(int.MinValue, false, 6, true, ParameterDeviation.Normal, ParameterType.SUPDAD, DayTime.Round);
			this.AddThreshold(6, false, int.MaxValue, false, ParameterDeviation.Higher, ParameterType.SUPDAD, DayTime.Round);

			// СНС САД
			this.AddThreshold(int.MinValue, false, 0, false, ParameterDeviation.Lowered, ParameterType.SNSSAD, DayTime.Round);
			// SNS is the only set with a ProbablyLowered band. For example, -1 is Lowered, 0 to 9
			// is ProbablyLowered, 10 to 20 is Normal, and 21 is ProbablyHigher. It has no Higher
			// row, so a deviation lookup for Higher returns null.
			this.AddThreshold(0, true, 10, false, ParameterDeviation.ProbablyLowered, ParameterType.SNSSAD, DayTime.Round);
			this.AddThreshold(10, true, 20, true, ParameterDeviation.Normal, ParameterType.SNSSAD, DayTime.Round);
			this.AddThreshold(20, false, int.MaxValue, false, ParameterDeviation.ProbablyHigher, ParameterType.SNSSAD, DayTime.Round);

			// СНС ДАД
			this.AddThreshold(int.MinValue, false, 0, false, ParameterDeviation.Lowered, ParameterType.SNSDAD, DayTime.Round);
			this.AddThreshold(0, true, 10, false, ParameterDeviation.ProbablyLowered, ParameterType.SNSDAD, DayTime.Round);
			this.AddThreshold(10, true, 20, true, ParameterDeviation.Normal, ParameterType.SNSDAD, DayTime.Round);
			this.AddThreshold(20, false, int.MaxValue, false, ParameterDeviation.ProbablyHigher, ParameterType.SNSDAD, DayTime.Round);
		}

		/// <summary>
		/// Конструктор пустого списка.
		/// </summary>
		private ThresholdList(bool empty)
		{
			// Skipping the default rows here keeps Clone from starting with a full table and then
			// appending copies on top of it. The bool argument only makes this constructor's
			// signature distinct.
			this.thresholds = new List<Threshold>();
		}

		/// <summary>
		/// Возвращает строку, представляющую объект.
		/// </summary>
		public override string ToString()
		{
			// Unless Name is set, this returns the empty string the field starts with.
			return this.name;
		}

		/// <summary>
		/// Создает идентичную копию.
		/// </summary>
		public ThresholdList Clone()
		{
			// Starts from an empty list so the copy holds exactly the source rows, in the same
			// order.
			ThresholdList tl = new ThresholdList(true);
			tl.name = this.name;
			foreach (Threshold t in this.thresholds)
			{
				// Each Threshold is cloned, so editing a row in the copy leaves the original table
				// unchanged.
				tl.thresholds.Add(t.Clone());
			}

			return tl;
		}

		/// <summary>
		/// Добавляет пороговое значение.
		/// </summary>
		/// <param name="threshold">Пороговое значение.</param>
		public void AddThreshold(Threshold threshold)
		{
			// Appends with no check for overlap or duplicates. Since lookups return the first
			// match, a later row that overlaps an earlier one is never chosen for the shared
			// values.
			this.thresholds.Add(threshold);
		}

		/// <summary>
		/// Добавляет пороговое значение.
		/// </summary>
		/// <param name="min">Минимум</param>
		/// <param name="minEqualInc">Включает ли граница.</param>
		/// <param name="max">Максимум</param>
		/// <param name="maxEqualInc">Включает ли граница</param>
		/// <param name="deviation">Отлобнение</param>
		///<param name="parameter">Параметр.</param>
		/// <param name="time">Время суток.</param>
		public void AddThreshold(int min, bool minEqualInc, int max, bool maxEqualInc, ParameterDeviation deviation, ParameterType parameter, DayTime time)
		{
			// Builds a new Threshold from the arguments and appends it, with the same ordering
			// effect as the other overload.
			this.thresholds.Add(new Threshold(min, minEqualInc, max, maxEqualInc, deviation, parameter, time));
		}

		/// <summary>
		/// Возвращает пороговое значение.
		/// </summary>
		/// <param name="value">Значение.</param>
		/// <param name="parameter">Параметр.</param>
		/// <param name="time">Время суток.</param>
		public Threshold GetThreshold(int value, ParameterType parameter, DayTime time)
		{
			// Linear scan in insertion order that returns the first row matching parameter, time
			// and IsContain. The result is null when no row for that parameter and time contains
			// the value.
			foreach (Threshold t in this.thresholds)
				if (t.Parameter == parameter && t.Time == time && t.IsContain(value)) return t;

			return null;
		}

		/// <summary>
		/// Возвращает пороговые значения для определенного параметра.
		/// </summary>
		public List<Threshold> GetThresholds(ParameterType parameter)
		{
			// The returned list is new, but it holds the same Threshold objects, so changes made
			// through it also change this table. Rows for every time of day are included, in
			// insertion order.
			List<Threshold> result = new List<Threshold>();
			foreach (Threshold t in this.thresholds)
			{
				if (t.Parameter == parameter) result.Add(t);
			}

			return result;
		}

		/// <summary>
		/// Возвращает граничное значение для определенного вида и времени суток.
		/// </summary>
		public Threshold GetThreshold(ParameterDeviation dev, ParameterType parameter, DayTime time)
		{
			// Finds a row by its deviation class rather than by a value, for example to read its
			// bounds. It returns the first match, or null when that parameter and time have no row
			// of that class.
			foreach (Threshold t in this.thresholds)
				if (t.Parameter == parameter && t.Time == time && t.Deviation == dev) return t;

			return null;
		}

		/// <summary>
		/// Пороговые значения.
		/// </summary>
		public List<Threshold> Thresholds
		{
			// The getter hands out the live internal list, so callers can add or remove rows
			// directly. The setter replaces the whole table, including the default rows.
			get { return thresholds; }
			set { thresholds = value; }
		}

		/// <summary>
		/// Название.
		/// </summary>
		public string Name
		{
			// Used only by ToString, for example to show the table under this name in a list.
			get { return name; }
			set { name = value; }
		}
	}
}
