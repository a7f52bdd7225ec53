/*
 * Shows one of five report blocks for the session's active day in a white panel, picked by the
 * combo box index. Setting Session moves the Changed and ActiveMeasurementChanged subscriptions
 * from the old session to the new one. Those events and a combo change all rebuild the block and
 * invalidate the panel. Painting then lays the block out part by part, in millimetres, from the
 * top down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TelnoNor.Reports;

using ZedGraph;
using Soltebex.Report;

namespace Soltebex.Controls
{
	public partial class ReportViewer : UserControl
	{
		private ReportElement element;

		private MonitoringSession session;

		public ReportViewer()
		{
			InitializeComponent();

			// This raises SelectedIndexChanged, but session is still null here, so CreateElement
			// returns at once.
			cmbReportType.SelectedIndex = 0;
		}

		public MonitoringSession Session
		{
			get
			{
				return session;
			}
			set
			{
				// Unsubscribing keeps events from a session no longer shown from rebuilding the
				// block.
				if (session != null)
				{
					session.Changed -= session_Changed;
					session.ActiveMeasurementChanged -= session_Changed;
				}
				session = value;
				if (session != null)
				{
					session.Changed += session_Changed;
					// The block shows the active measurement's day, so a new selection rebuilds it.
					session.ActiveMeasurementChanged += session_Changed;
					CreateElement();
				}
				else
				{
					element = null;
					panelView.Invalidate();
				}
			}
		}

		private void session_Changed(MonitoringSession sender)
		{
			CreateElement();
		}

		private void CreateElement()
		{
			if (session == null)
				return;

			Day day = session.ActiveDay;
			// With no active day the old element is kept, but Paint shows the no-day text, since
			// it checks ActiveDay first.
			if (day == null)
			{
				panelView.Invalidate();
				return;
			}

			// Indices follow the order of the five combo items; any other index, such as -1 with
			// nothing selected, keeps the current element and skips the repaint.
			if (cmbReportType.SelectedIndex == 0)
			{
				element = new DayStatsReportBlock(session, day);
			}
			else if (cmbReportType.SelectedIndex == 1)
			{
				element = new HigherPressureIndexesReportBlock(session, day);
			}
			else if (cmbReportType.SelectedIndex == 2)
			{
				element = new LowerPressureIndexesReportBlock(session, day);
			}
			else if (cmbReportType.SelectedIndex == 3)
			{
				element = new MorningDynamicReportBlock(session, day);
			}
			else if (cmbReportType.SelectedIndex == 4)
			{
				element = new NightDynamicReportBlock(session, day);
			}
			else
			{
				return;
			}

			panelView.Invalidate();
		}

		private void panelView_Paint(object sender, PaintEventArgs e)
		{
			if (session != null && session.ActiveDay == null)
			{
				e.Graphics.Clear(Color.White);
				e.Graphics.DrawString("Не выбраны сутки", Font, Brushes.Black, Point.Empty);
				return;
			}
			if (element == null)
			{
				e.Graphics.Clear(Color.White);
				return;
			}
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			e.Graphics.PageScale = 1;

			float yOffset = 0f;
			// Resetting lets the same block be laid out again from its first part on every
			// repaint.
			element.Reset();
			while (true)
			{
				const float w = 190f;	// 190mm

				PreparePartResult part = element.PrepareNextPart(e.Graphics, w, float.MaxValue, float.MaxValue);
				if (part == null)
				{
					return;
				}
				element.DrawCurrentPart(e.Graphics, 0f, yOffset);
				// Parts stack downward, so parts 40 and 25 mm high are drawn at 0 and 40 mm.
				yOffset += part.Height;
			}
		}

		private void cmbReportType_SelectedIndexChanged(object sender, EventArgs e)
		{
			CreateElement();
		}
	}
}
