/*
 * Builds a report block with a heading and a two-column table giving a day's night-time drop, in
 * percent, for systolic and diastolic pressure, from the averages of that day's day and night
 * measurements. Each value is passed through GetDesc, which looks up the session's threshold and
 * adds a text label and range. If either period has no measurements, the rows say so instead of
 * giving numbers. A session with no measurements leaves the block empty.
 */
using System;
using System.Drawing;
using TelnoNor.Reports;

namespace Soltebex.Report
{
    internal class NightDynamicReportBlock : ElementsContainer
    {
        Font cellFont;
        MonitoringSession session;

        public NightDynamicReportBlock(MonitoringSession session,
            Day day)
        {
            this.session = session;
            // The early return leaves cellFont unset, but nothing else in the block runs then.
            if (session.Measurements.Count == 0)
            {
                return;
            }

            // Sizes in millimetres keep the printed text size independent of screen resolution.
            Font headFont = new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);
            string headString = "Показатели суточного ритма АД (Степень Ночного Снижения АД – СНСАД)";
            base.AddElement(new TextElement(headString, headFont, Color.Black, Align.Center));
            
            cellFont = new Font("Arial", 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter);

            ReportTable table = new ReportTable();
            table.AddColumn(new ReportTableColumn(30.0f));
            table.AddColumn(new ReportTableColumn(160.0f));

            // A grey strip spanning both columns, added before the data rows.
            AddSeparator(table);

            base.AddElement(table);

            MeasurementList daySessions = session.GetMeasures(day, DayTime.Day);
            MeasurementList nightSessions = session.GetMeasures(day, DayTime.Night);

            float daydad = daySessions.GetAverage(ParameterType.SAD).SAD;
            float nightdad = nightSessions.GetAverage(ParameterType.SAD).SAD;
            // Percentage drop rounded half up: day 130, night 117 gives 13 / 130 * 100 + 0.5 =
            // 10.5, truncated to 10. Without day or night readings there is no drop to show.
            int snssad = (int)((100*(daydad - nightdad))/daydad+0.5f);
            // Only decides the row text; the averages above are computed either way.
            bool enough = daySessions.Count > 0 && nightSessions.Count > 0;
    
            ReportTableRow row = table.AddRow();
            row.Cells[0].Content = new TextElement("СНССАД, %", cellFont, Color.Black, Align.Left);
            row.Cells[1].Content = new TextElement(enough ? GetDesc(snssad, ParameterType.SNSSAD) : "недостаточно измерений", cellFont, Color.Black, Align.Left);

            float dayddad = daySessions.GetAverage(ParameterType.DAD).DAD;
            float nightddad = nightSessions.GetAverage(ParameterType.DAD).DAD;
            // Same rounding as the systolic value, and it shares the same enough check.
            int snsddad = (int)((100 * (dayddad - nightddad)) / dayddad + 0.5f);

            row = table.AddRow();
            row.Cells[0].Content = new TextElement("СНСДАД, %", cellFont, Color.Black, Align.Left);
            row.Cells[1].Content = new TextElement(enough ? GetDesc(snsddad, ParameterType.SNSDAD) : "недостаточно измерений", cellFont, Color.Black, Align.Left);
        }

        private string GetDesc(int value, ParameterType parameter)
        {
            // Looks up the round-the-clock band; with no band the bare number is returned.
            Threshold th = session.Thresholds.GetThreshold(value, parameter, DayTime.Round);
            if (th == null)
            {
                return value.ToString();
            }

            string prefix = String.Empty;
            
            // The checks run in sequence, and a deviation matching none of them leaves the prefix
            // empty while the range is still appended.
            if (th.Deviation == ParameterDeviation.Lowered)
            {
                prefix = "устойчивое повышение ночного АД -  найтпикер";
            }
            // default(ParameterDeviation) is the enum's zero value.
            if (th.Deviation == default(ParameterDeviation))
            {
                prefix = "недостаточное снижение ночного АД - нондиппер";
            }
            if (th.Deviation == ParameterDeviation.Normal)
            {
                prefix = "нормальное снижение ночного  АД -  диппер";
            }
            // ThresholdList's band above 20 % is ProbablyHigher, not Higher.
            if (th.Deviation == ParameterDeviation.ProbablyHigher)
            {
                prefix = "повышенное снижение ночного  АД -  овердиппер";
            }

            // Gives "value label (range)", e.g. "10 ... (...)" with the range text from the
            // threshold.
            return value.ToString()+" " + prefix + " (" + th.GetRange() + ")";
        }

        private void AddSeparator(ReportTable table)
        {
            ReportTableRow row = table.AddRow();
            // The 4.0 minimum height keeps the empty merged row visible as a divider.
            row.MinimumHeight = 4.0f;
            row.BackColor = Color.Gainsboro;
            row.MergeCells(0, 1);
        }

    }
}
