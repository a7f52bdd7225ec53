/*
 * Draws, for a monitoring session's active measurement, each pulsation stage's averaged amplitude
 * against its pressure as a red curve, plus blue guide lines at the peak and at 50 % and 75 % of
 * it. Assigning Session moves the Changed and ActiveMeasurementChanged subscriptions to the new
 * session and redraws at once. Both events end in session_Changed, which replaces the whole
 * GraphPane on every call. Crossing points are found by rasterising the curve into integer points
 * with PointsFromLine4Link and matching them with Equal's tolerance of 1.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;

#endregion

namespace Soltebex
{
	/// <summary>
	/// График колоколообразного чтения.
	/// </summary>
    public class BellGraph : ZedGraph.ZedGraphControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
				// Assigning null runs the Session setter, which unhooks both event handlers, so
				// the session no longer calls into the disposed control.
				Session = null;
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

        public BellGraph()
        {
        }
        #region Построение графика
        private PointPairList CreateBellList()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Builds the chart in three passes: it computes the amplitudes, rasterises the polyline
        /// into integer points, and then scans those points for the peak and for the 50 % and 75 %
        /// levels.
        /// </summary>
        private void session_Changed(MonitoringSession sender)
        {
            // A fresh pane on each call stops curves from earlier redraws piling up.
            base.GraphPane = new GraphPane(
                ClientRectangle, "", "", ""
                );
            Measurement mes = sender.ActiveMeasurement;
            // With no active measurement, or no stages, the pane stays blank.
            if (mes == null)
            {
                Invalidate();
                return;
            }
            int count = mes.PulsationsStages.Count;
            double max = 0.0;

            double[] oscs = new double[count];
            if (count == 0)
            {
                Invalidate();
                return;
            }

            for(int i=0;i<count;i++)
            {
                // Averages A1 and A2 and scales by 1000 / Gain, e.g. Gain 10, A1 40, A2 60 gives
                // 100 * 50 = 5000.
                oscs[i] = 1000.0/mes.PulsationsStages[i].Gain*(
                     ((float)mes.PulsationsStages[i].A1 + 
                      (float)mes.PulsationsStages[i].A2)/2f);
                if (oscs[i] > max)
                {
                    max = oscs[i];
                }
            }

            PointPairList pplNormal = new PointPairList();

            for (int i = 0; i < oscs.Length; i++)
            {
                pplNormal.Add(
                    (double)mes.PulsationsStages[i].Pressure,
                    oscs[i]
                    );
            }

            LineItem myCurve = base.GraphPane.AddCurve("", 
                pplNormal, 
                Color.Red);
            myCurve.Symbol.Type = SymbolType.Circle;
            myCurve.Symbol.Size = 5.0f;

            // The X axis runs from the last stage's pressure up to the first stage's; a single
            // stage leaves the scale automatic.
            if (mes.PulsationsStages.Count > 1)
            {
                base.GraphPane.XAxis.Scale.Min
                    = (double)mes.PulsationsStages[mes.PulsationsStages.Count - 1].Pressure;
                base.GraphPane.XAxis.Scale.Max
                    = (double)mes.PulsationsStages[0].Pressure;
            }
           
            double v50 = 0.5*max;
            double v75 = 0.75 * max;

            // These stay 0 when no point matches, so their guide lines then sit at x = 0.
            double v50X = 0.0;
            double v75X = 0.0;
            double vMX = 0;

            // Each segment comes back in ascending X and is reversed before it is appended. When
            // pressures fall from stage to stage, l therefore follows stage order; Y values are
            // the amplitudes truncated to int.
            List<Point> l = new List<Point>();
            for (int i = 0; i < oscs.Length - 1; i++)
            {
                List<Point> ltemp = PointsFromLine4Link(
                    new Point(
                        mes.PulsationsStages[i].Pressure,
                        (int)oscs[i]),
                    new Point(
                        mes.PulsationsStages[i + 1].Pressure,
                        (int)oscs[i + 1])
                    );
                ltemp.Reverse();
                l.AddRange(ltemp);
            }

            // The first point within 1 of the peak splits l into the part up to the peak and the
            // part after it.
            int maxPointNum = 0;
            for (int i = 0; i < l.Count; i++)
            {
                if (Equal(l[i].Y, max))
                {
                    maxPointNum = i;
                    break;
                }
            }

            // The loop starts at 1, so l[0] is never tested. vMX keeps the first peak match, using
            // 0 to mean "not found". v50X and v75X keep the last match on their own side of the
            // peak, because the loop never breaks.
            for (int i = 1; i < l.Count; i++)
            {
                if ((Equal(max, l[i].Y)) && (vMX == 0))
                {
                    Point p = l[i];
                    vMX = (double)p.X;
                }

                if (i <= maxPointNum)
                {
                    if (Equal(v50, l[i].Y))
                    {
                        Point p = l[i];
                        v50X = (double)p.X;
                    }
                }

                if (i >= maxPointNum)
                {
                    if (Equal(v75, l[i].Y))
                    {
                        Point p = l[i];
                        v75X = (double)p.X;
                    }
                }
            }

            // A vertical line from the peak down to zero.
            PointPairList l1 = new PointPairList();
            l1.Add(vMX, max);
            l1.Add(vMX, 0);
            base.GraphPane.AddCurve("", l1, Color.Blue);

            PointPairList l2 = new PointPairList();
            l2.Add(v50X, v50);
            l2.Add(v50X, 0);
            PointPairList l3 = new PointPairList();
            l3.Add(v75X, v75);
            l3.Add(v75X, 0);

            // Horizontal lines from x = 0 across to the 50 %, 75 % and peak crossings.
            PointPairList l4 = new PointPairList();
            l4.Add(0, v50);
            l4.Add(v50X, v50);

            PointPairList l5 = new PointPairList();
            l5.Add(0, v75);
            l5.Add(v75X, v75);

            PointPairList l6 = new PointPairList();
            l6.Add(0, max);
            l6.Add(vMX, max);


            base.GraphPane.AddCurve("", l2, Color.Blue);
            base.GraphPane.AddCurve("", l3, Color.Blue);
            base.GraphPane.AddCurve("", l4, Color.Blue);
            base.GraphPane.AddCurve("", l5, Color.Blue);
            base.GraphPane.AddCurve("", l6, Color.Blue);

            // Recalculates the axis scales for the new curves before repainting.
            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Inclusive tolerance of 1, e.g. 4.5 and 5.5 match, while 4 and 5.1 do not.
        /// </summary>
        private bool Equal(double a, double b)
        {
            if (Math.Abs(a-b)<=1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Возвращает точки прямой, проходящей через таки pt1, pt2
        /// </summary>
        /// <param name="pt1">Точка 1</param>
        /// <param name="pt2">Точка 2</param>
        /// <returns></returns>
        public static List<Point> PointsFromLine4Link(Point pt1, Point pt2)
        {
            float x1 = pt1.X;
            float y1 = pt1.Y;

            float x2 = pt2.X;
            float y2 = pt2.Y;

            // When both X values are equal the slope is not finite, but the loop below never runs
            // and the list comes back empty.
            float tga = (y2 - y1) / (x2 - x1);

            float c = y1 - tga * x1;

            // The swap comes after slope and intercept, which do not depend on point order, so X
            // always ascends.
            if (x2 < x1)
            {
                float t = x1;
                x1 = x2;
                x2 = t;
            }
            List<Point> list = new List<Point>();

            // Steps of 0.01 yield about 100 points per unit of X, with many duplicates after
            // truncation, and x2 itself is excluded. For example, (100,50) to (102,60) gives about
            // 200 points, with Y rising from 50 to 59.
            for (float x = x1; x < x2; x += 0.01f)
            {
                float y = tga * x + c;
                list.Add(new Point((int)x, (int)y));
            }

            return list;
        }

        /// <summary>
        /// Ignores sender and redraws from the stored session.
        /// </summary>
        private void session_ActiveMeasurementChanged(MonitoringSession sender)
        {
            session_Changed(session);
        }

        private MonitoringSession session;
		public MonitoringSession Session
		{
			get
			{
                return session;
			}
			set
			{
                // Unhooking the old session first stops it from redrawing this control.
                if (session != null)
                {
                    session.Changed -= new MonitoringSession.ChangedEventHandler
                        (session_Changed);
                    session.ActiveMeasurementChanged -= new MonitoringSession.ActiveMeasurementChangedEventHandler
                        (session_ActiveMeasurementChanged);

                }
                session = value;
                // Null leaves an empty default pane.
                if (session == null)
                {
                    GraphPane = new GraphPane();
                    return;
                }
                session.Changed += new MonitoringSession.ChangedEventHandler
                    (session_Changed);

                session.ActiveMeasurementChanged += new MonitoringSession.ActiveMeasurementChangedEventHandler
                    (session_ActiveMeasurementChanged);

                // Draws now instead of waiting for the next event.
                session_Changed(session);
			}
		}
	}
}
