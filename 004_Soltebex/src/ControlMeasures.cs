using System;

namespace Soltebex
{
	/// <summary>
	/// Измерения при контрольном подборе манжеты.
	/// </summary>
	[Serializable]
	public class ControlMeasures
	{

		/// <summary>
		/// Always three attempts; the averages divide by this length, so a different size changes
		/// every result.
		/// </summary>
		private ControlMeasure[] measurements;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public ControlMeasures()
		{
			this.measurements = new ControlMeasure[3];
			for (int i = 0; i < 3; i++)
				measurements[i] = new ControlMeasure();
		}

		/// <summary>
		/// Создает точную копию.
		/// </summary>
		public ControlMeasures Clone()
		{
			// The fresh object already holds three new entries, and the loop replaces each one
			// with a deep copy.
			ControlMeasures result = new ControlMeasures();
			for (int i = 0; i < 3; i++)
				result.measurements[i] = this.measurements[i].Clone();

			return result;
		}
		/// <summary>
		/// Вычисляет среднее значение измерения вручную.
		/// </summary>
		public SadDadPair CalculateAverageManual()
		{
			SadDadPair pair = new SadDadPair();
			for (int i = 0; i < this.measurements.Length; i++)
			{
				pair.Sad += measurements[i].Manual.Sad;
				pair.Dad += measurements[i].Manual.Dad;
			}

			// Adding 0.5 before the truncating cast rounds halves upward for non-negative sums,
			// e.g. 121+122+122 = 365, 365/3 = 121.67, giving 122.
			pair.Sad = (int)(0.5f + (float)pair.Sad / (float)measurements.Length);
			pair.Dad = (int)(0.5f + (float)pair.Dad / (float)measurements.Length);

			return pair;
		}
			
		/// <summary>
		/// Вычисляет среднее значение измерений c помощью приборов.
		/// </summary>
		public SadDadPair CalculateAverageHardware()
		{
			SadDadPair pair = new SadDadPair();
			for (int i = 0; i < this.measurements.Length; i++)
			{
				pair.Sad += measurements[i].Hardware.Sad;
				pair.Dad += measurements[i].Hardware.Dad;
			}

			pair.Sad = (int)(0.5f + (float)pair.Sad / (float)measurements.Length);
			pair.Dad = (int)(0.5f + (float)pair.Dad / (float)measurements.Length);

			return pair;
		}

		/// <summary>
		/// Вычисляет разницу между усредненными по всем попыткам данными.
		/// </summary>
		public SadDadPair CalculateDifference()
		{
			// Each side is rounded before the subtraction, so the result can differ by one from
			// the difference of unrounded averages.
			SadDadPair manual = this.CalculateAverageManual();
			SadDadPair hardware = this.CalculateAverageHardware();

			// Only the size of the gap is kept; which side reads higher is lost.
			return new SadDadPair(Math.Abs(manual.Sad - hardware.Sad), Math.Abs(manual.Dad - hardware.Dad));
		}

		/// <summary>
		/// Измерения.
		/// </summary>
		public ControlMeasure[] Measurements
		{
			get { return this.measurements; }
		}
	}
}
