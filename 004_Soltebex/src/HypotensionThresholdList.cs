using System;
using System.Collections.Generic;

namespace Soltebex
{
	/// <summary>
	/// Именованный список порогов гипотонии (САД и ДАД, день и ночь).
	/// </summary>
	[Serializable]
	public class HypotensionThresholdList
	{
		// Пороги.
		private List<Threshold> thresholds = new List<Threshold>();

		// Название.
		private string name = string.Empty;

		/// <summary>
		/// Конструктор: пороги по умолчанию, как границы "пониженное" в ThresholdList
		/// (САД ниже 100 днем и 85 ночью, ДАД ниже 65 и 48).
		/// </summary>
		public HypotensionThresholdList()
		{
			AddLowered(100, ParameterType.SAD, DayTime.Day);
			AddLowered(85, ParameterType.SAD, DayTime.Night);
			AddLowered(65, ParameterType.DAD, DayTime.Day);
			AddLowered(48, ParameterType.DAD, DayTime.Night);
		}

		// Добавляет порог "ниже max".
		private void AddLowered(int max, ParameterType parameter, DayTime time)
		{
			this.thresholds.Add(new Threshold(int.MinValue, false, max, false, ParameterDeviation.Lowered, parameter, time));
		}

		/// <summary>
		/// Возвращает строку, представляющую объект.
		/// </summary>
		public override string ToString()
		{
			return this.name;
		}

		/// <summary>
		/// Создает идентичную копию.
		/// </summary>
		public HypotensionThresholdList Clone()
		{
			HypotensionThresholdList result = new HypotensionThresholdList();
			result.name = this.name;
			result.thresholds.Clear();
			foreach (Threshold t in this.thresholds)
				result.thresholds.Add(t.Clone());
			return result;
		}

		/// <summary>
		/// Возвращает первый порог параметра для времени суток, null - если его нет.
		/// </summary>
		/// <param name="parameter">Параметр.</param>
		/// <param name="time">Время суток.</param>
		public Threshold GetThreshold(ParameterType parameter, DayTime time)
		{
			foreach (Threshold t in this.thresholds)
				if (t.Parameter == parameter && t.Time == time) return t;

			return null;
		}

		/// <summary>
		/// Название.
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Пороги.
		/// </summary>
		public List<Threshold> Thresholds
		{
			get { return this.thresholds; }
		}
	}
}
