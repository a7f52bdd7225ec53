/*
 * Aggregates per-list statistics over many measurement lists: each method walks the given lists in
 * order, calls the matching per-list method with the same parameter and threshold, and adds the
 * results. No state is shared between calls, an empty list gives zero, and a null list throws when
 * enumerated.
 */
using System.Collections.Generic;

namespace Soltebex
{
	public static class SoltebexMath
	{
		/// <summary>
		/// Totals are summed as doubles, so lists returning 1.5 and 2.0 give 3.5.
		/// </summary>
		public static double CalculateHigherArea(List<MeasurementList> measurements, ParameterType parameter, int thr) {
			double res = 0;
			foreach (MeasurementList list in measurements) {
				res += list.CalculateHigherArea(parameter, thr);
			}
			return res;
		}

		/// <summary>
		/// Counts add as int, so a very large total wraps around unless checked arithmetic is
		/// enabled.
		/// </summary>
		public static int GetHigherMeasurementsCount(List<MeasurementList> measurements, ParameterType parameter, int max) {
			int count = 0;
			foreach (MeasurementList list in measurements) {
				count += list.GetHigherMeasurementsCount(parameter, max);
			}
			return count;
		}

		public static double CalculateHigherMeasuresTime(List<MeasurementList> measurements, ParameterType parameter, int max) {
			double res = 0;
			foreach (MeasurementList list in measurements) {
				res += list.GetHigherMeasuresTime(parameter, max);
			}
			return res;
		}




		/// <summary>
		/// Lower-side methods mirror the higher-side ones and pass thr unchanged to every list.
		/// </summary>
		public static double CalculateLowerArea(List<MeasurementList> measurements, ParameterType parameter, int thr) {
			double res = 0;
			foreach (MeasurementList list in measurements) {
				res += list.CalculateLowerArea(parameter, thr);
			}
			return res;
		}

		public static int GetLowerMeasurementsCount(List<MeasurementList> measurements, ParameterType parameter, int thr) {
			int count = 0;
			foreach (MeasurementList list in measurements) {
				count += list.GetLowerMeasurementsCount(parameter, thr);
			}
			return count;
		}

		public static double CalculateLowerMeasuresTime(List<MeasurementList> measurements, ParameterType parameter, int thr) {
			double res = 0;
			foreach (MeasurementList list in measurements) {
				res += list.GetLowerMeasuresTime(parameter, thr);
			}
			return res;
		}
	}
}
