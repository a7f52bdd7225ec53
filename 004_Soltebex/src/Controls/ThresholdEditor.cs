/*
 * Edits one Threshold object in place, the same object the Threshold property returns. The
 * constructor labels the row and shows each spin box only when its bound is set: int.MinValue for
 * Min and int.MaxValue for Max mean no bound. Every spin-box change is written straight back to
 * the threshold.
 */
using System;
using System.Windows.Forms;

namespace Soltebex.Controls
{
	public partial class ThresholdEditor : UserControl
	{
		private Threshold threshold;

		public ThresholdEditor(Threshold threshold)
		{
			InitializeComponent();

			this.threshold = threshold;
			lblDeviation.Text = EnumNames.GetDeviationString(threshold.Deviation);
			lblParameter.Text = EnumNames.GetParameterName(threshold.Parameter);
			if (threshold.Max != int.MaxValue)
			{
				numSmaller.Visible = true;
				lblSmaller.Visible = true;
				// The value must lie within the designer range of ±100000000, or NumericUpDown
				// throws; the assignment also raises ValueChanged, which writes the same value
				// back.
				numSmaller.Value = threshold.Max;
				if (threshold.MaxEqualInc)
				{
					lblSmaller.Text = "≤";
				}
				else
				{
					lblSmaller.Text = "<";
				}
			}
			else
			{
				numSmaller.Visible = false;
				lblSmaller.Visible = false;
			}
			if (threshold.Min != int.MinValue)
			{
				numGreater.Visible = true;
				lblGreater.Visible = true;
				numGreater.Value = threshold.Min;
				if (threshold.MinEqualInc)
				{
					lblGreater.Text = "≤";
				}
				else
				{
					lblGreater.Text = "<";
				}
			}
			else
			{
				numGreater.Visible = false;
				lblGreater.Visible = false;
			}
		}

		public Threshold Threshold
		{
			get
			{
				return threshold;
			}
		}

		private void numGreater_ValueChanged(object sender, EventArgs e)
		{
			// The cast drops any fraction of the decimal value.
			threshold.Min = (int)numGreater.Value;
		}

		private void numSmaller_ValueChanged(object sender, EventArgs e)
		{
			threshold.Max = (int)numSmaller.Value;
		}
	}
}
