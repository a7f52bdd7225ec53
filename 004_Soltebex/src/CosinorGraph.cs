/*
 * Plots cosine fits of three blood-pressure parameters for one selected day of a monitoring
 * session, and fills a table with each fit's mesor, amplitude and acrophase. Setting Session
 * subscribes to its Changed event and redraws at once. Setting SelectedDay redraws for the new
 * day. Each redraw builds a new graph pane and calls AddCurve once per parameter. AddCurve calls
 * Approximate twice, for 24- and 12-hour periods, and Approximate writes one table row as a side
 * effect.
 */
namespace Soltebex
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using ZedGraph;
  using JalneVia;

  public class CosinorGraph : UserControl
  {
    private System.ComponentModel.IContainer components = null;

    private PADataTable tableStats;
    private ZedGraphControl zgCosinor;

    /// <summary>
    /// Session whose Changed event triggers redraws; it is swapped only through the Session
    /// property, so the handler moves with it.
    /// </summary>
    private MonitoringSession session;
    /// <summary>
    /// Day passed to GetMeasures on every redraw.
    /// </summary>
    private Day selectedDay;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tableStats = new JalneVia.PADataTable();
      this.zgCosinor = new global::ZedGraph.ZedGraphControl();
      this.SuspendLayout();
      // 
      // tableStats
      // 
      this.tableStats.AlternateRowsColor = false;
      this.tableStats.BackColor = System.Drawing.Color.White;
      this.tableStats.DisplayTitle = true;
      this.tableStats.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.tableStats.Location = new System.Drawing.Point(0, 232);
      this.tableStats.Name = "tableStats";
      this.tableStats.SelectedCell = null;
      this.tableStats.SelectedRow = null;
      this.tableStats.Size = new System.Drawing.Size(526, 58);
      this.tableStats.TabIndex = 1;
      // 
      // zgCosinor
      // 
      this.zgCosinor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.zgCosinor.EditButtons = System.Windows.Forms.MouseButtons.Left;
      this.zgCosinor.EditModifierKeys = System.Windows.Forms.Keys.Alt;
      this.zgCosinor.IsAutoScrollRange = false;
      this.zgCosinor.IsEnableHEdit = false;
      this.zgCosinor.IsEnableHPan = false;
      this.zgCosinor.IsEnableHZoom = false;
      this.zgCosinor.IsEnableVEdit = false;
      this.zgCosinor.IsEnableVPan = false;
      this.zgCosinor.IsEnableVZoom = false;
      this.zgCosinor.IsPrintFillPage = true;
      this.zgCosinor.IsPrintKeepAspectRatio = true;
      this.zgCosinor.IsScrollY2 = false;
      this.zgCosinor.IsShowContextMenu = false;
      this.zgCosinor.IsShowCopyMessage = false;
      this.zgCosinor.IsShowCursorValues = false;
      this.zgCosinor.IsShowHScrollBar = false;
      this.zgCosinor.IsShowPointValues = false;
      this.zgCosinor.IsShowVScrollBar = false;
      this.zgCosinor.IsSynchronizeXAxes = false;
      this.zgCosinor.IsSynchronizeYAxes = false;
      this.zgCosinor.IsZoomOnMouseCenter = false;
      this.zgCosinor.LinkButtons = System.Windows.Forms.MouseButtons.Left;
      this.zgCosinor.LinkModifierKeys = System.Windows.Forms.Keys.Alt;
      this.zgCosinor.Location = new System.Drawing.Point(0, 0);
      this.zgCosinor.Name = "zgCosinor";
      this.zgCosinor.PanButtons = System.Windows.Forms.MouseButtons.None;
      this.zgCosinor.PanButtons2 = System.Windows.Forms.MouseButtons.None;
      this.zgCosinor.PanModifierKeys = System.Windows.Forms.Keys.Shift;
      this.zgCosinor.PanModifierKeys2 = System.Windows.Forms.Keys.None;
      this.zgCosinor.PointDateFormat = "g";
      this.zgCosinor.PointValueFormat = "G";
      this.zgCosinor.ScrollMaxX = 0;
      this.zgCosinor.ScrollMaxY = 0;
      this.zgCosinor.ScrollMaxY2 = 0;
      this.zgCosinor.ScrollMinX = 0;
      this.zgCosinor.ScrollMinY = 0;
      this.zgCosinor.ScrollMinY2 = 0;
      this.zgCosinor.Size = new System.Drawing.Size(526, 232);
      this.zgCosinor.TabIndex = 2;
      this.zgCosinor.ZoomButtons = System.Windows.Forms.MouseButtons.None;
      this.zgCosinor.ZoomButtons2 = System.Windows.Forms.MouseButtons.None;
      this.zgCosinor.ZoomModifierKeys = System.Windows.Forms.Keys.None;
      this.zgCosinor.ZoomModifierKeys2 = System.Windows.Forms.Keys.None;
      this.zgCosinor.ZoomStepFraction = 0.1;
      // 
      // CosinorGraph
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.zgCosinor);
      this.Controls.Add(this.tableStats);
      this.Name = "CosinorGraph";
      this.Size = new System.Drawing.Size(526, 290);
      this.ResumeLayout(false);
    }

    public CosinorGraph()
    {
      InitializeComponent();
      // Column keys Mesor, A24, P24, A12 and P12 are the names Approximate writes to, built as "A"
      // or "P" plus the period in hours, so renaming one breaks that lookup.
      tableStats.AddColumn(string.Empty, 40, "Parameter");
      tableStats.AddColumn("Мезор", 50, "Mesor");
      tableStats.AddColumn("Амплитуда 24ч", 100, "A24");
      tableStats.AddColumn("Акрофаза 24ч", 100, "P24");
      tableStats.AddColumn("Амплитуда 12ч", 100, "A12");
      tableStats.AddColumn("Акрофаза 12ч", 100, "P12");
      // Three rows, one per plotted parameter; session_Changed passes Rows[0], Rows[1] and Rows[2]
      // in the same order as these labels.
      tableStats.AddRow(BravoNor.Center);
      tableStats.AddRow(BravoNor.Center);
      tableStats.AddRow(BravoNor.Center);
      tableStats[0, 0].Value = "САД";
      tableStats[0, 1].Value = "СрАД";
      tableStats[0, 2].Value = "ДАД";
    }

    private void session_Changed(MonitoringSession sender)
    {
      MeasurementList list = sender.GetMeasures(selectedDay, DayTime.Round);

      // A fresh pane drops the previous curves and axis settings. With an empty list the pane
      // stays blank, and the table keeps its earlier values.
      zgCosinor.GraphPane = new GraphPane(zgCosinor.ClientRectangle,
        string.Empty, string.Empty, string.Empty);
      if (list.Count == 0)
        return;

      AddCurve(list, ParameterType.SAD, "САД",
        Color.Red, tableStats.Rows[0]);
      AddCurve(list, ParameterType.SrAD, "СрАД",
        Color.Blue, tableStats.Rows[1]);
      AddCurve(list, ParameterType.DAD, "ДАД",
        Color.Green, tableStats.Rows[2]);

      zgCosinor.GraphPane.Legend.FontSpec.Size = 10;

      zgCosinor.GraphPane.YAxis.Scale.MajorStep = 5;
      zgCosinor.GraphPane.YAxis.MinorTic.Color = Color.Transparent;
      zgCosinor.GraphPane.YAxis.Title.Text = "ММ. РТ. СТ.";
      zgCosinor.GraphPane.YAxis.Title.FontSpec.Size = 10;
      zgCosinor.GraphPane.YAxis.Scale.FontSpec.Size = 9;

      zgCosinor.GraphPane.XAxis.Type = AxisType.Date;
      zgCosinor.GraphPane.XAxis.Scale.MajorUnit = DateUnit.Hour;
      zgCosinor.GraphPane.XAxis.Scale.MajorStep = 1;
      zgCosinor.GraphPane.XAxis.Scale.Format = "t";
      zgCosinor.GraphPane.XAxis.Scale.FontSpec.Size = 9;

      zgCosinor.GraphPane.YAxis.MajorGrid.IsVisible = true;
      zgCosinor.GraphPane.XAxis.MajorGrid.IsVisible = true;

      zgCosinor.GraphPane.XAxis.MajorGrid.DashOff = 0.5f;
      zgCosinor.GraphPane.XAxis.MajorGrid.Color = Color.LightBlue;

      zgCosinor.GraphPane.YAxis.MajorGrid.DashOff = 0.5f;
      zgCosinor.GraphPane.YAxis.MajorGrid.Color = Color.LightBlue;

      // AxisChange autoscales first, so the X limits set below override only the X range it chose.
      zgCosinor.AxisChange();

      // Pads the X range by one percent of the span on each side: readings from 08:00 to 18:00
      // span ten hours, giving six minutes of margin. A single reading has zero span, so the
      // autoscaled range is kept.
      if (list.Count > 1)
      {
        double start = (double)new XDate(list[0].DateTime);
        double end = (double)new XDate(list[list.Count - 1].DateTime);
        double slack = end - start;
        zgCosinor.GraphPane.XAxis.Scale.Min = start - slack/100;
        zgCosinor.GraphPane.XAxis.Scale.Max = end + slack/100;
      }

      zgCosinor.Invalidate();
    }

    private void AddCurve(MeasurementList list,
      ParameterType parameter, string label, Color color, PADataTableRow row)
    {
      // mesor is the plain average of the readings and is shared by both fits, so the 24- and
      // 12-hour fits write the same Mesor value.
      Graph graph = list.GetGraph(parameter);
      double mesor = graph.GetAverageY();
      PointPairList points24 = Approximate(graph, 24, mesor, row);
      PointPairList points12 = Approximate(graph, 12, mesor, row);
      // Turns the 12-hour points into the sum of both harmonics. Each point is mesor plus its
      // deviation, so adding the 24-hour point and subtracting mesor gives mesor plus both
      // deviations. Both lists come from the same start, end and step, so their indexes line up.
      for (int i = 0; i < points12.Count; i++)
        points12[i].Y = points24[i].Y + points12[i].Y - mesor ;
      LineItem lineItem24 = zgCosinor.GraphPane.AddCurve(
        label + " 24", points24, color);
      lineItem24.Symbol = new Symbol(SymbolType.Default, Color.Black);
      lineItem24.Line.Width = 2;
      lineItem24.Line.IsAntiAlias = true;
      LineItem lineItem12 = zgCosinor.GraphPane.AddCurve(label + " 12 + 24",
        points12, color);
      lineItem12.Symbol = new Symbol(SymbolType.Default, Color.Black);
      lineItem12.Line.IsAntiAlias = true;
    }

    /// <summary>
    /// Fits a cosine of the given period to the graph, samples it once per minute from the first
    /// reading to the last, and writes mesor, amplitude and acrophase into the row. X values are
    /// DateTime binary ticks.
    /// </summary>
    private PointPairList Approximate(Graph g, int hours, double mesor,
      PADataTableRow row)
    {
      // Starting values for ApproximateCos, which receives a and xc by ref and may replace them:
      // the amplitude guess is the Y range, the phase shift starts at zero, and the period x0 and
      // step dx are in ticks.
      double a = g.YRange;
      double dx = new TimeSpan(0, 1, 0).Ticks;
      double xc = 0;
      double x0 = new TimeSpan(hours, 0, 0).Ticks;
      g.ApproximateCos(ref a, ref xc, x0, dx, 1, x0, mesor);

      PointPairList points = new PointPairList();
      double start = g.Points[0].X;
      double end = g[g.Points.Count - 1].X;
      // Angular frequency per tick, so the cosine repeats every x0 ticks. With xc equal to three
      // hours of ticks and a positive a, the curve peaks three hours after the first reading.
      double omega = Math.PI * 2 / x0;
      double x = start;
      double y, xx;
      while (x <= end)
      {
        xx = x - start;
        y = mesor + a * Math.Cos(omega * (xx - xc));
        points.Add(new XDate(DateTime.FromBinary((long)x)), y);
        x += dx;
      }

      row["Mesor"].Value = mesor.ToString("0.0");
      row["A" + hours].Value = a.ToString("0.0");
      // Acrophase is the first reading's time plus the shift, where the curve above peaks,
      // shown as clock time only.
      DateTime time = DateTime.FromBinary((long)(g[0].X + xc));
      row["P" + hours].Value = time.ToString("HH:mm");

      return points;
    }

    /// <summary>
    /// Moving the handler from the old session to the new one leaves only one session driving
    /// redraws; setting null clears the graph.
    /// </summary>
    public MonitoringSession Session
    {
      get
      {
        return session;
      }
      set
      {
        if (session != null)
          session.Changed -= new MonitoringSession.ChangedEventHandler(session_Changed);
        session = value;
        if (value == null)
        {
          zgCosinor.GraphPane = new GraphPane();
        }
        else
        {
          session.Changed += new MonitoringSession.ChangedEventHandler(session_Changed);
          // Draws immediately rather than waiting for the next Changed event.
          session_Changed(session);
        }
      }
    }

    public Day SelectedDay
    {
      get
      {
        return selectedDay;
      }
      set
      {
        // Redraws for the new day; without a session the value is only stored.
        selectedDay = value;
        if (session != null)
          session_Changed(session);
      }
    }
  }

}
