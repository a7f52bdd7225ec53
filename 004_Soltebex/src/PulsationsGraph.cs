/*
 * Plots the pressure oscillation samples of the session's active measurement, joining all stages
 * into one curve with each stage one unit wide on the X axis. A left click picks the stage under
 * the cursor, raises SelectedStageChanged and repaints. When DrawSelectedStageFrame is on, OnPaint
 * outlines that stage in green. A right click zooms out fully, and the graph is rebuilt whenever
 * the session reports Changed or ActiveMeasurementChanged.
 */
namespace Soltebex
{
  using System;
  using System.Windows.Forms;
  using System.Drawing;
  using ZedGraph;

  public class PulsationsGraph : ZedGraphControl
  {
    public delegate void SelectedStageChangedDelegate(
    object sender, int stage);

    public event SelectedStageChangedDelegate SelectedStageChanged;

    /// <summary>
    /// Raised only from a left click in OnMouseDown; setting SelectedStage does not raise it.
    /// </summary>
    public void OnSelectedStageChanged()
    {
      if (SelectedStageChanged != null)
        SelectedStageChanged(this, selectedStage);
    }

    private MonitoringSession session;
    /// <summary>
    /// Off by default, so no frame is drawn until a caller turns it on.
    /// </summary>
    private bool drawSelectedStageFrame = false;
    private int selectedStage;

    public PulsationsGraph()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Returns one stage's samples, with X running from the stage index to just below the next
    /// index. startX is the stage index times MaxOSCLength, each step is MaxOSCLength divided by
    /// the sample count, and X is divided by MaxOSCLength. min and max carry extremes across all
    /// stages.
    /// </summary>
    private PointPairList CreatePulsationList(Measurement msr, int stageIndex,
      double startX, ref double min, ref double max)
    {
      PointPairList list = new PointPairList();

      double x = startX;

      PulsationsStage stage = msr.PulsationsStages[stageIndex];
      double count = stage.OSC.Length;
      // Длина необработанной волны в секундах
      double oscLength = msr.MaxOSCLength;
      // длина одного отсчета в секундах
      double step = oscLength / count;

      for (int i = 0; i < count; i++)
      {
        // With Pressure 120, Thr 200, sample 180 and Gain 4, y is 120 + 20/4 = 125.
        double y = stage.Pressure +
          (float)(stage.Thr - stage.OSC[i])/(float)stage.Gain;

        list.Add(x / oscLength, y);
        x += step;

        if (y < min)
          min = y;
        if (y > max)
          max = y;
      }

      return list;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint (e);

      if (!drawSelectedStageFrame)
        return;

      Measurement msr = session == null ? null : session.ActiveMeasurement;
      if (msr == null || msr.PulsationsStages.Count == 0)
        return;

      RectangleF chartRect = GraphPane.Chart.Rect;
      float barWidth = chartRect.Width / msr.PulsationsStages.Count;

      // The frame spans one stage's share of the chart width: a chart at X 50, 500 wide, with five
      // stages and stage 2 selected gives left 249 and right 350.
      int left = (int)(chartRect.X + barWidth * selectedStage + 0.5f) - 1;
      int right = (int)(left + barWidth) + 1;
      int top = (int)chartRect.Top;
      int bottom = (int)chartRect.Bottom - 1;
      using (Pen pen = new Pen(Color.Green, 2))
        e.Graphics.DrawRectangle(pen,
          left + 1, top + 1, right - left, bottom - top);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (e.Button == MouseButtons.Left)
      {
        Measurement msr = session == null ? null : session.ActiveMeasurement;
        if (msr == null || msr.PulsationsStages.Count == 0)
          return;

        RectangleF chartRect = GraphPane.Chart.Rect;

        // Maps the click position to a stage: chart X 50, width 500, five stages and a click at
        // 420 give 370/500*5 = 3.7, truncated to stage 3. Clicks past either edge clamp to the
        // first or last stage.
        float offset = e.X - chartRect.X;
        selectedStage = (int)(offset / chartRect.Width * msr.PulsationsStages.Count);
        if (selectedStage >= msr.PulsationsStages.Count)
          selectedStage = msr.PulsationsStages.Count - 1;
        if (selectedStage < 0)
          selectedStage = 0;
        OnSelectedStageChanged();
        Invalidate();
      }
      else
      if (e.Button == MouseButtons.Right)
        ZoomOutAll(GraphPane);
    }

    private void session_Changed(MonitoringSession sender)
    {
      // Reads the session field rather than sender; with no active measurement the previous plot
      // remains.
      Measurement measure = session.ActiveMeasurement;
      if (measure == null)
        return;

      PointPairList stagesList = new PointPairList();

      double startX = 0;
      double max = double.MinValue;
      double min = double.MaxValue;
      for (int i = 0; i < measure.PulsationsStages.Count; i++)
      {
        PointPairList stageList = CreatePulsationList(measure, i, startX, ref min, ref max);
        // Appends this stage's points, so all stages form one continuous curve.
        stagesList.Add(stageList);
        // The next stage starts one MaxOSCLength later, which divides out to the next whole X
        // unit.
        startX += measure.MaxOSCLength;
      }

      GraphPane = new GraphPane(this.ClientRectangle, "", "", "");
      GraphPane pane = GraphPane;

      LineItem curve = pane.AddCurve("", stagesList, Color.RoyalBlue);
      curve.Symbol.Type = SymbolType.Default;
      curve.Line.IsAntiAlias = true;
      pane.Title.IsVisible = false;
      pane.Title.FontSpec.Size = 10;
      pane.XAxis.Title.Text = "Ступеньки";
      pane.YAxis.Title.Text = "ММ. РТ. СТ.";
      pane.TitleGap = 2;

      pane.XAxis.Title.FontSpec.Size = 10;
      pane.YAxis.Title.FontSpec.Size = 10;
      pane.XAxis.Scale.FontSpec.Size = 9;
      pane.YAxis.Scale.FontSpec.Size = 9;

      pane.XAxis.Scale.MajorStep = 1;
      pane.YAxis.Scale.MajorStep = 5;
      // With more than one stage, the X axis spans exactly 0 to the stage count, so grid lines at
      // whole units separate stages. A single stage keeps the autoscaled range.
      if (measure.PulsationsStages.Count > 1)
      {
        pane.XAxis.Scale.Min = 0;
        pane.XAxis.Scale.Max = measure.PulsationsStages.Count;
      }
      // Y limits are the extremes of all samples, so the curve reaches the top and bottom of the
      // chart.
      pane.YAxis.Scale.Min = min;
      pane.YAxis.Scale.Max = max;

      pane.XAxis.MajorGrid.IsVisible = true;
      pane.YAxis.MajorGrid.IsVisible = true;

      pane.XAxis.MajorGrid.DashOff = 0.5f;
      pane.XAxis.MajorGrid.Color = Color.LightBlue;

      pane.YAxis.MajorGrid.DashOff = 0.5f;
      pane.YAxis.MajorGrid.Color = Color.LightBlue;

      AxisChange();
      Invalidate();

    }

    /// <summary>
    /// An active-measurement switch is handled as a full rebuild.
    /// </summary>
    private void session_ActiveMeasurementChanged(
      MonitoringSession sender)
    {
      session_Changed(sender);
    }

    public MonitoringSession Session
    {
      get
      {
        return session;
      }
      set
      {
        // Detaches both handlers from the old session before switching.
        if (session != null)
        {
          session.Changed -= new MonitoringSession.ChangedEventHandler(session_Changed);
          session.ActiveMeasurementChanged -= new MonitoringSession.ActiveMeasurementChangedEventHandler(session_ActiveMeasurementChanged);
        }
        session = value;
        if (session == null)
        {
          GraphPane = new GraphPane();
        }
        else
        {
          // Draws before subscribing; a null session resets to an empty pane.
          session_Changed(session);
          session.Changed += new MonitoringSession.ChangedEventHandler(session_Changed);
          session.ActiveMeasurementChanged += new MonitoringSession.ActiveMeasurementChangedEventHandler(session_ActiveMeasurementChanged);
        }
      }
    }

    public bool DrawSelectedStageFrame
    {
      get
      {
        return drawSelectedStageFrame;
      }
      set
      {
        drawSelectedStageFrame = value;
        Invalidate();
      }
    }

    public int SelectedStage
    {
      get
      {
        return selectedStage;
      }
      set
      {
        // Stores the value and repaints without raising an event; OnPaint places the frame from
        // it.
        selectedStage = value;
        Invalidate();
      }
    }


    /// <summary>
    /// Mouse edit, link, pan and zoom buttons are set to none, leaving clicks to OnMouseDown's
    /// stage selection and zoom-out.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // PulsationsGraph
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.EditButtons = MouseButtons.None;
      this.IsShowCopyMessage = false;
      this.LinkButtons = MouseButtons.None;
      this.Name = "PulsationsGraph";
      this.PanButtons = MouseButtons.None;
      this.PanButtons2 = MouseButtons.None;
      this.ZoomButtons = MouseButtons.None;
      this.ResumeLayout(false);
    }
  }

}
