using System;
using ZedGraph;

namespace Soltebex
{
	/// <summary>
	/// График параметра по времени: точки (X, Y), упорядоченные по X.
	/// </summary>
	public class Graph
	{
		// Точки графика.
		private PointPairList points;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="points">Точки графика.</param>
		public Graph(PointPairList points)
		{
			this.points = points;
		}

		/// <summary>
		/// Точки графика.
		/// </summary>
		public PointPairList Points
		{
			get { return this.points; }
		}

		/// <summary>
		/// Точка графика.
		/// </summary>
		public PointPair this[int i]
		{
			get { return this.points[i]; }
		}

		/// <summary>
		/// Размах значений: максимум Y минус минимум Y (0 без точек).
		/// </summary>
		public double YRange
		{
			get
			{
				if (this.points.Count == 0)
					return 0;
				double min = double.MaxValue;
				double max = double.MinValue;
				foreach (PointPair p in this.points)
				{
					min = Math.Min(min, p.Y);
					max = Math.Max(max, p.Y);
				}
				return max - min;
			}
		}

		/// <summary>
		/// Среднее значение Y (0 без точек).
		/// </summary>
		public double GetAverageY()
		{
			double sum = 0;
			foreach (PointPair p in this.points)
				sum += p.Y;
			return this.points.Count == 0 ? 0 : sum / this.points.Count;
		}

		/// <summary>
		/// Косинор: подбирает амплитуду a и сдвиг xc кривой
		/// mesor + a·cos(2π/period·(x − X₀ − xc)), где X₀ - X первой точки, наилучшей по методу
		/// наименьших квадратов. При каждом сдвиге амплитуда берется оптимальная (a ≥ 0), сдвиг
		/// перебирается на [0, x0) с шагом dx; каждый следующий из n проходов уточняет его в
		/// окрестности ± шаг с шагом в 10 раз меньше. CosinorGraph передает x0 = period (перебор
		/// по одному периоду) и n = 1 (один проход с шагом в минуту). Если ни при одном сдвиге
		/// точки не лежат ближе к косинусу, чем к мезору, a и xc остаются прежними.
		/// </summary>
		public void ApproximateCos(ref double a, ref double xc, double x0, double dx, int n, double period, double mesor)
		{
			if (this.points.Count == 0)
				return;
			double omega = 2 * Math.PI / period;
			double start = 0;
			double end = x0;
			double step = dx;
			double bestGain = 0;
			for (int pass = 0; pass < n; pass++)
			{
				for (double shift = start; shift < end; shift += step)
				{
					// Для сдвига shift: a = Σ(y − mesor)·c / Σc², сумма квадратов остатков
					// уменьшается на (Σ(y − mesor)·c)² / Σc².
					double yc = 0;
					double cc = 0;
					foreach (PointPair p in this.points)
					{
						double c = Math.Cos(omega * (p.X - this.points[0].X - shift));
						yc += (p.Y - mesor) * c;
						cc += c * c;
					}
					if (yc > 0 && yc * yc / cc > bestGain)
					{
						bestGain = yc * yc / cc;
						a = yc / cc;
						xc = shift;
					}
				}
				start = xc - step;
				end = xc + step;
				step /= 10;
			}
		}
	}
}
