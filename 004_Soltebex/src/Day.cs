using System;

namespace Soltebex
{
	/// <summary>
	/// Сутки мониторирования: 24 часа от начала сеанса или предыдущих суток.
	/// </summary>
	public class Day
	{
		// Начало суток.
		private DateTime startDate;
		// Час начала дневного периода.
		private byte dayStart;
		// Час конца дневного периода.
		private byte dayEnd;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="startDate">Начало суток.</param>
		/// <param name="dayStart">Час начала дневного периода.</param>
		/// <param name="dayEnd">Час конца дневного периода.</param>
		internal Day(DateTime startDate, byte dayStart, byte dayEnd)
		{
			this.startDate = startDate;
			this.dayStart = dayStart;
			this.dayEnd = dayEnd;
		}

		/// <summary>
		/// Лежит ли время в дневном периоде (по часам суток: от DayStart включительно до DayEnd;
		/// если DayEnd не больше DayStart, день переходит через полночь).
		/// </summary>
		public bool IsDay(DateTime t)
		{
			return IsDay(t, this.dayStart, this.dayEnd);
		}

		internal static bool IsDay(DateTime t, byte dayStart, byte dayEnd)
		{
			TimeSpan time = t.TimeOfDay;
			TimeSpan start = TimeSpan.FromHours(dayStart);
			TimeSpan end = TimeSpan.FromHours(dayEnd);
			if (start < end)
				return start <= time && time < end;
			return start <= time || time < end;
		}

		/// <summary>
		/// Лежит ли время в этих сутках (начало включительно, конец нет).
		/// </summary>
		internal bool Contains(DateTime t)
		{
			return this.startDate <= t && t < this.EndDate;
		}

		/// <summary>
		/// Начало суток.
		/// </summary>
		public DateTime StartDate
		{
			get { return this.startDate; }
		}

		/// <summary>
		/// Конец суток (начало следующих).
		/// </summary>
		public DateTime EndDate
		{
			get { return this.startDate.AddDays(1); }
		}

		/// <summary>
		/// Начало дневного периода: час DayStart в дату начала суток.
		/// </summary>
		public DateTime DayTimeStart
		{
			get { return this.startDate.Date.AddHours(this.dayStart); }
		}

		/// <summary>
		/// Конец дневного периода: час DayEnd после DayTimeStart.
		/// </summary>
		public DateTime DayTimeEnd
		{
			get
			{
				DateTime end = this.startDate.Date.AddHours(this.dayEnd);
				return end > this.DayTimeStart ? end : end.AddDays(1);
			}
		}
	}
}
