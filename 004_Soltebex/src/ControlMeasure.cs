using System;

namespace Soltebex
{
	/// <summary>
	/// Одна попытка контрольного измерения: значения врача и монитора.
	/// </summary>
	[Serializable]
	public class ControlMeasure
	{
		// Измерение врача.
		private SadDadPair manual = new SadDadPair();
		// Измерение монитора.
		private SadDadPair hardware = new SadDadPair();

		/// <summary>
		/// Создает точную копию.
		/// </summary>
		public ControlMeasure Clone()
		{
			ControlMeasure result = new ControlMeasure();
			result.manual = new SadDadPair(this.manual.Sad, this.manual.Dad);
			result.hardware = new SadDadPair(this.hardware.Sad, this.hardware.Dad);
			return result;
		}

		/// <summary>
		/// Измерение врача (вручную).
		/// </summary>
		public SadDadPair Manual
		{
			get { return this.manual; }
		}

		/// <summary>
		/// Измерение монитора.
		/// </summary>
		public SadDadPair Hardware
		{
			get { return this.hardware; }
		}
	}
}
