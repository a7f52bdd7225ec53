using System;
using System.Collections.Generic;
using System.Drawing;
using TelnoNor.Reports;

namespace Soltebex.Report
{
    /// <summary>
    /// Report block with the load of raised pressure for SAD and DAD of one monitoring day: the
    /// time index (share of time above the upper bound of the normal band of the session's
    /// thresholds), the measurements index (share of measurements above it) and the area above
    /// it. Day and night use their own bound; the 24 h row adds the day and the night up.
    /// </summary>
    internal class HigherPressureIndexesReportBlock : ElementsContainer
    {
        Font cellFont = new Font("Arial", 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter);
        Font headFont = new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);
        MonitoringSession session;

        public HigherPressureIndexesReportBlock(MonitoringSession session, Day day)
        {
            this.session = session;
            AddElement(new TextElement("Индексы нагрузки повышенным давлением", headFont, Color.Black, Align.Center));

            ReportTable table = new ReportTable();
            AddColumn(table, 24f, "Показатель");
            AddColumn(table, 18f, "Период");
            AddColumn(table, 20f, "Порог");
            AddColumn(table, 50f, "Индекс времени, %");
            AddColumn(table, 50f, "Индекс измерений, %");
            AddColumn(table, 28f, "Площадь, мм рт.ст.·ч");

            MeasurementList all = session.GetMeasures(day, DayTime.Round);
            AddParameter(table, all, day, "САД", ParameterType.SAD, ParameterType.IVSAD, ParameterType.IISAD);
            AddParameter(table, all, day, "ДАД", ParameterType.DAD, ParameterType.IVDAD, ParameterType.IIDAD);

            AddElement(table);
        }

        private void AddParameter(ReportTable table, MeasurementList all, Day day, string name,
            ParameterType parameter, ParameterType timeIndex, ParameterType countIndex)
        {
            string bounds = string.Empty;
            double hours = 0, span = 0, area = 0;
            int count = 0, total = 0;
            foreach (DayTime time in new DayTime[] { DayTime.Day, DayTime.Night })
            {
                ReportTableRow row = table.AddRow();
                row.Cells[0].Content = Text(time == DayTime.Day ? name : string.Empty);
                row.Cells[1].Content = Text(time == DayTime.Day ? "день" : "ночь");
                Threshold normal = session.Thresholds.GetThreshold(ParameterDeviation.Normal, parameter, time);
                if (normal == null)
                {
                    row.Cells[2].Content = Text("нет порога");
                    continue;
                }

                // Day and night measurements alternate within a day, so each period is summed
                // over its unbroken runs and never interpolated across the other period.
                List<MeasurementList> runs = all.Split(day, time);
                double runsSpan = 0;
                int runsTotal = 0;
                foreach (MeasurementList run in runs)
                {
                    runsSpan += run.GetDuration();
                    runsTotal += run.Count;
                }
                double runsHours = SoltebexMath.CalculateHigherMeasuresTime(runs, parameter, normal.Max);
                int runsCount = SoltebexMath.GetHigherMeasurementsCount(runs, parameter, normal.Max);
                double runsArea = SoltebexMath.CalculateHigherArea(runs, parameter, normal.Max);
                FillRow(row, normal.Max.ToString(), runsHours, runsSpan, runsCount, runsTotal, runsArea, time, timeIndex, countIndex);

                bounds += (bounds.Length == 0 ? string.Empty : "/") + normal.Max;
                hours += runsHours;
                span += runsSpan;
                count += runsCount;
                total += runsTotal;
                area += runsArea;
            }

            ReportTableRow roundRow = table.AddRow();
            roundRow.Cells[1].Content = Text("сутки");
            FillRow(roundRow, bounds, hours, span, count, total, area, DayTime.Round, timeIndex, countIndex);
        }

        /// <summary>
        /// Fills the threshold, index and area cells; an index without measurements to base it
        /// on prints a dash.
        /// </summary>
        private void FillRow(ReportTableRow row, string bound, double hours, double span, int count, int total,
            double area, DayTime time, ParameterType timeIndex, ParameterType countIndex)
        {
            row.Cells[2].Content = Text(bound);
            row.Cells[3].Content = Text(span > 0 ? Describe(100 * hours / span, timeIndex, time) : "-");
            row.Cells[4].Content = Text(total > 0 ? Describe(100.0 * count / total, countIndex, time) : "-");
            row.Cells[5].Content = Text(area.ToString("0.0"));
        }

        /// <summary>
        /// The value rounded to a whole number, followed by its verbal class and range when the
        /// session's thresholds have one for it.
        /// </summary>
        private string Describe(double value, ParameterType parameter, DayTime time)
        {
            int rounded = (int)Math.Round(value);
            Threshold th = session.Thresholds.GetThreshold(rounded, parameter, time);
            return th == null ? rounded.ToString() : rounded + " " + th;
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
