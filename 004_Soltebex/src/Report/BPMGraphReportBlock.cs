using System;
using System.Drawing;
using TelnoNor.Reports;
using ZedGraph;

namespace Soltebex.Report
{
    /// <summary>
    /// Report block with a chart of SAD, DAD and pulse over the whole session, drawn by ZedGraph
    /// into a bitmap that fills the page width.
    /// </summary>
    internal class BPMGraphReportBlock : ElementsContainer
    {
        public BPMGraphReportBlock(MonitoringSession session)
        {
            AddElement(new TextElement("График изменения АД во время мониторирования",
                new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter), Color.Black, Align.Center));

            MeasurementList list = session.GetMeasures(null, DayTime.Round);
            PointPairList sad = new PointPairList();
            PointPairList dad = new PointPairList();
            PointPairList pulse = new PointPairList();
            foreach (Measurement m in list)
            {
                double x = new XDate(m.DateTime);
                sad.Add(x, m.SAD);
                dad.Add(x, m.DAD);
                pulse.Add(x, m.Pulse);
            }

            GraphPane pane = new GraphPane(new RectangleF(0, 0, 1900, 1100), string.Empty, string.Empty, "мм рт.ст., уд/мин");
            AddCurve(pane, "САД", sad, Color.Red, SymbolType.Triangle);
            AddCurve(pane, "ДАД", dad, Color.Blue, SymbolType.TriangleDown);
            AddCurve(pane, "Пульс", pulse, Color.Green, SymbolType.Circle);
            pane.XAxis.Type = AxisType.Date;
            pane.XAxis.Scale.Format = "HH:mm";
            pane.XAxis.Scale.MajorUnit = DateUnit.Hour;
            // About a dozen labels whatever the length: every 2 h for a day, every 4 h for two.
            double hours = list.Count > 1 ? (list[list.Count - 1].DateTime - list[0].DateTime).TotalHours : 0;
            pane.XAxis.Scale.MajorStep = Math.Max(2, Math.Ceiling(hours / 12));
            pane.XAxis.Scale.MinorUnit = DateUnit.Hour;
            pane.XAxis.Scale.MinorStep = 1;
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MajorGrid.Color = Color.LightBlue;
            pane.YAxis.MajorGrid.Color = Color.LightBlue;
            pane.Border.IsVisible = false;
            pane.Title.IsVisible = false;
            if (list.Count > 1)
            {
                pane.XAxis.Scale.Min = sad[0].X;
                pane.XAxis.Scale.Max = sad[sad.Count - 1].X;
            }
            pane.AxisChange();

            ImageElement image = new ImageElement(pane.GetImage(1900, 1100, 200f));
            // Portrait scales the bitmap to the page width; otherwise it would take the whole
            // free height of the page.
            image.Portrait = true;
            AddElement(image);
        }

        private static void AddCurve(GraphPane pane, string label, PointPairList points, Color color, SymbolType symbol)
        {
            LineItem line = pane.AddCurve(label, points, color, symbol);
            line.Symbol.Fill = new Fill(color);
            line.Symbol.Size = 4;
            line.Line.Width = 2;
        }
    }
}
