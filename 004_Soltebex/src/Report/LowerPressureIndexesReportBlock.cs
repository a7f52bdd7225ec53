using System;
using System.Collections.Generic;
using System.Drawing;
using TelnoNor.Reports;

namespace Soltebex.Report
{
    /// <summary>
    /// Report block with the load of lowered pressure for SAD and DAD of one monitoring day: the
    /// time index, the measurements index and the area below the session's hypotension
    /// thresholds (values below a threshold's Max are low). Day and night use their own
    /// threshold; the 24 h row adds the day and the night up.
    /// </summary>
    internal class LowerPressureIndexesReportBlock : ElementsContainer
    {
        Font cellFont = new Font("Arial", 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter);
        Font headFont = new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);

        public LowerPressureIndexesReportBlock(MonitoringSession session, Day day)
        {
            AddElement(new TextElement("Индексы нагрузки пониженным давлением", headFont, Color.Black, Align.Center));

            ReportTable table = new ReportTable();
            AddColumn(table, 30f, "Показатель");
            AddColumn(table, 25f, "Период");
            AddColumn(table, 30f, "Порог");
            AddColumn(table, 35f, "Индекс времени, %");
            AddColumn(table, 35f, "Индекс измерений, %");
            AddColumn(table, 35f, "Площадь, мм рт.ст.·ч");

            MeasurementList all = session.GetMeasures(day, DayTime.Round);
            AddParameter(table, session, all, day, "САД", ParameterType.SAD);
            AddParameter(table, session, all, day, "ДАД", ParameterType.DAD);

            AddElement(table);
        }

        private void AddParameter(ReportTable table, MonitoringSession session, MeasurementList all, Day day,
            string name, ParameterType parameter)
        {
            string bounds = string.Empty;
            double hours = 0, span = 0, area = 0;
            int count = 0, total = 0;
            foreach (DayTime time in new DayTime[] { DayTime.Day, DayTime.Night })
            {
                ReportTableRow row = table.AddRow();
                row.Cells[0].Content = Text(time == DayTime.Day ? name : string.Empty);
                row.Cells[1].Content = Text(time == DayTime.Day ? "день" : "ночь");
                Threshold low = session.HypotensionThresholds.GetThreshold(parameter, time);
                if (low == null)
                {
                    row.Cells[2].Content = Text("нет порога");
                    continue;
                }

                // Each period is summed over its unbroken runs, never across the other period.
                List<MeasurementList> runs = all.Split(day, time);
                double runsSpan = 0;
                int runsTotal = 0;
                foreach (MeasurementList run in runs)
                {
                    runsSpan += run.GetDuration();
                    runsTotal += run.Count;
                }
                double runsHours = SoltebexMath.CalculateLowerMeasuresTime(runs, parameter, low.Max);
                int runsCount = SoltebexMath.GetLowerMeasurementsCount(runs, parameter, low.Max);
                double runsArea = SoltebexMath.CalculateLowerArea(runs, parameter, low.Max);
                FillRow(row, low.Max.ToString(), runsHours, runsSpan, runsCount, runsTotal, runsArea);

                bounds += (bounds.Length == 0 ? string.Empty : "/") + low.Max;
                hours += runsHours;
                span += runsSpan;
                count += runsCount;
                total += runsTotal;
                area += runsArea;
            }

            ReportTableRow roundRow = table.AddRow();
            roundRow.Cells[1].Content = Text("сутки");
            FillRow(roundRow, bounds, hours, span, count, total, area);
        }

        /// <summary>
        /// Fills the threshold, index and area cells; an index without measurements to base it
        /// on prints a dash.
        /// </summary>
        private void FillRow(ReportTableRow row, string bound, double hours, double span, int count, int total, double area)
        {
            row.Cells[2].Content = Text(bound);
            row.Cells[3].Content = Text(span > 0 ? Math.Round(100 * hours / span).ToString() : "-");
            row.Cells[4].Content = Text(total > 0 ? Math.Round(100.0 * count / total).ToString() : "-");
            row.Cells[5].Content = Text(area.ToString("0.0"));
        }

        private void AddColumn(ReportTable table, float width, string title)
        {
            table.AddColumn(new ReportTableColumn(width, new TextElement(title, headFont, Color.Black, Align.Center), Color.Gainsboro));
        }

        private TextElement Text(string s)
        {
            return new TextElement(s, cellFont, Color.Black, Align.Left);
        }
    }
}
