using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Soltebex.Report;
using TelnoNor.Reports;
using Xunit;

namespace Soltebex.Tests
{
    public class ReportTests
    {
        // A session whose day runs 07:00-22:00; each reading is (quarter hours after start, SAD, DAD).
        internal static MonitoringSession Session(DateTime start, params int[][] readings)
        {
            List<Measurement> list = new List<Measurement>();
            foreach (int[] r in readings)
            {
                Measurement m = new Measurement();
                m.Number = list.Count + 1;
                m.DateTime = start.AddMinutes(r[0] * 60 / 4.0);
                m.SAD = (byte)r[1];
                m.DAD = (byte)r[2];
                m.SrAD = (byte)((r[1] + 2 * r[2]) / 3);
                m.Pulse = 70;
                list.Add(m);
            }
            return new MonitoringSession(list, false, 7, 22);
        }

        static string Cell(ElementsContainer block, int column, int row)
        {
            return ((ReportTable)block.Elements[1])[column, row].Content.ToString();
        }

        [Fact]
        public void Statistics_InterpolateThresholdCrossings()
        {
            // 10:00, 11:00, 12:00, 13:00.
            MonitoringSession s = Session(new DateTime(2024, 3, 1, 10, 0, 0),
                new[] { 0, 130, 80 }, new[] { 4, 150, 90 }, new[] { 8, 130, 70 }, new[] { 12, 120, 70 });
            MeasurementList list = s.GetMeasures(null, DayTime.Round);

            // 530 / 4 = 132.5 and 310 / 4 = 77.5: halves round up.
            Assert.Equal(133, list.GetAverage(ParameterType.SAD).SAD);
            Assert.Equal(78, list.GetAverage(ParameterType.DAD).DAD);
            // 130 -> 150 -> 130 crosses 140 half way on both sides: 1 h above, two triangles of
            // 10 mmHg x 0.5 h.
            Assert.Equal(1.0, list.GetHigherMeasuresTime(ParameterType.SAD, 140), 9);
            Assert.Equal(5.0, list.CalculateHigherArea(ParameterType.SAD, 140), 9);
            Assert.Equal(1, list.GetHigherMeasurementsCount(ParameterType.SAD, 140));
            // A reading equal to the bound is not above it.
            Assert.Equal(1, list.GetHigherMeasurementsCount(ParameterType.SAD, 130));
            // 130 -> 120 crosses 125 half way: 0.5 h below, 5 x 0.5 / 2.
            Assert.Equal(0.5, list.GetLowerMeasuresTime(ParameterType.SAD, 125), 9);
            Assert.Equal(1.25, list.CalculateLowerArea(ParameterType.SAD, 125), 9);
            Assert.Equal(1, list.GetLowerMeasurementsCount(ParameterType.SAD, 125));
        }

        [Fact]
        public void HigherIndexes_SumDayRunsWithoutBridgingTheNight()
        {
            // Day 20:00-21:00 and 07:00-08:00, night 23:00-01:00; day bound 135, night 120.
            MonitoringSession s = Session(new DateTime(2024, 3, 1, 20, 0, 0),
                new[] { 0, 150, 80 }, new[] { 4, 150, 80 }, new[] { 12, 120, 70 }, new[] { 20, 120, 70 },
                new[] { 44, 150, 80 }, new[] { 48, 130, 80 });
            HigherPressureIndexesReportBlock block = new HigherPressureIndexesReportBlock(s, s.Days[0]);

            // Day: 1 h + 0.75 h above of 2 h covered; 3 of 4 readings; 15 + 15 x 0.75 / 2.
            Assert.StartsWith("88 ", Cell(block, 3, 0));
            Assert.StartsWith("75 ", Cell(block, 4, 0));
            Assert.Equal("20.6", Cell(block, 5, 0).Replace(',', '.'));
            // Night: equal to its bound, never above.
            Assert.StartsWith("0 ", Cell(block, 3, 1));
            // 24 h adds day and night: 1.75 h of 4 h, 3 of 6 readings.
            Assert.Equal("135/120", Cell(block, 2, 2));
            Assert.StartsWith("44 ", Cell(block, 3, 2));
            Assert.StartsWith("50 ", Cell(block, 4, 2));
        }

        [Fact]
        public void NightDynamic_LabelsOverDipper()
        {
            // Day SAD 150, night 110: a 27 % drop.
            MonitoringSession s = Session(new DateTime(2024, 3, 1, 20, 0, 0),
                new[] { 0, 150, 90 }, new[] { 12, 110, 60 });
            NightDynamicReportBlock block = new NightDynamicReportBlock(s, s.Days[0]);

            Assert.Contains("овердиппер", Cell(block, 1, 1));

            // Night readings alone give no drop.
            s = Session(new DateTime(2024, 3, 1, 23, 0, 0), new[] { 0, 150, 90 }, new[] { 4, 110, 60 });
            block = new NightDynamicReportBlock(s, s.Days[0]);
            Assert.Equal("недостаточно измерений", Cell(block, 1, 1));
        }

        [Fact]
        public void Cosinor_RecoversAmplitudeAndAcrophase()
        {
            // 120 + 15 cos(2π (t - 3 h) / 24 h), read every 15 minutes for a day.
            DateTime start = new DateTime(2024, 3, 1, 10, 0, 0);
            int[][] readings = new int[96][];
            for (int i = 0; i < readings.Length; i++)
                readings[i] = new[] { i, (int)Math.Round(120 + 15 * Math.Cos(2 * Math.PI * (i / 4.0 - 3) / 24)), 80 };
            Graph g = Session(start, readings).GetMeasures(null, DayTime.Round).GetGraph(ParameterType.SAD);

            // The call CosinorGraph.Approximate makes.
            double a = g.YRange;
            double xc = 0;
            double period = TimeSpan.FromHours(24).Ticks;
            g.ApproximateCos(ref a, ref xc, period, TimeSpan.FromMinutes(1).Ticks, 1, period, g.GetAverageY());

            Assert.Equal(15, a, 0);
            Assert.InRange(TimeSpan.FromTicks((long)xc).TotalMinutes, 175, 185);

            // The view's table gives the acrophase where the curve peaks, 3 h after the start.
            using (CosinorGraph view = new CosinorGraph())
            {
                view.Session = Session(start, readings);
                JalneVia.PADataTable table = (JalneVia.PADataTable)typeof(CosinorGraph)
                    .GetField("tableStats", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                Assert.InRange(TimeSpan.Parse((string)table.Rows[0]["P24"].Value).TotalMinutes, 13 * 60 - 5, 13 * 60 + 5);
            }
        }

        [Fact]
        public void ReportDialog_LaysOutTheReportOverPages()
        {
            // Two days of readings, every two hours. Only the blocks that begin pages or are
            // pictures are ticked, so the page count does not hang on text metrics.
            int[][] readings = new int[24][];
            for (int i = 0; i < readings.Length; i++)
                readings[i] = new[] { 8 * i, 120 + i % 5, 80 };
            MonitoringSession s = Session(new DateTime(2024, 3, 1, 10, 0, 0), readings);
            Settings settings = Env.Settings;
            settings.PrintOnlyFirstDay = settings.PrintMeasuresList = settings.PrintControlMeasures = false;
            settings.PrintDayStats = settings.PrintHigherPressureIndexes = settings.PrintLowerPressureIndexes = false;
            settings.PrintMorningDynamic = settings.PrintNightDynamic = false;
            settings.PrintCosinorAnalysis = settings.PrintBMPGraph = settings.PrintConclusion = true;
            ReportDialog dialog = new ReportDialog(new Patient("p.xml"), s);

            // OK in the print dialog, pressed as a user does, and in any "no printer" message
            // box; the preview hands over its document and closes once it has printed the
            // document through a preview controller.
            PrintDocument document = null;
            int ticks = 0;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                ticks++;
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (f is PrintPreviewDialog)
                    {
                        document = ((PrintPreviewDialog)f).Document;
                        if (document.PrintController.IsPreview || ticks > 50)
                            f.Close();
                    }
                    else if (f != dialog && f.Visible)
                    {
                        if (f.AcceptButton != null)
                            f.AcceptButton.PerformClick();
                        else
                            f.DialogResult = DialogResult.OK;
                    }
                }
            };
            timer.Start();
            typeof(ReportDialog).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { null, EventArgs.Empty });
            timer.Dispose();
            Assert.True(document.PrintController.IsPreview);

            // Lays the pages out on a bitmap as a printer would. Page 1: patient and day 1,
            // then the cosinor of day 1, day 2, the cosinor of day 2, the chart and conclusion.
            MethodInfo onBegin = typeof(PrintDocument).GetMethod("OnBeginPrint", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo onPage = typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
            onBegin.Invoke(document, new object[] { new PrintEventArgs() });
            int pages = 0;
            using (Bitmap page = new Bitmap(827, 1169))
            {
                PrintPageEventArgs e;
                do
                {
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        e = new PrintPageEventArgs(g, new Rectangle(0, 0, 827, 1169), new Rectangle(0, 0, 827, 1169), new PageSettings());
                        onPage.Invoke(document, new object[] { e });
                        pages++;
                    }
                }
                while (e.HasMorePages && pages < 20);
            }
            Assert.Equal(5, pages);
        }
    }
}
