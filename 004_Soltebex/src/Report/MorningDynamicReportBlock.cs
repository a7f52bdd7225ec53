using System;
using System.Drawing;
using TelnoNor.Reports;

namespace Soltebex.Report
{
    /// <summary>
    /// Report block with the morning rise of SAD and DAD between 04:00 and 10:00 of one
    /// monitoring day: its magnitude (the largest rise from a reading to a later one) and its
    /// speed (that rise over the time it took), each with its verbal class.
    /// </summary>
    internal class MorningDynamicReportBlock : ElementsContainer
    {
        Font cellFont = new Font("Arial", 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter);
        Font headFont = new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);
        MonitoringSession session;

        public MorningDynamicReportBlock(MonitoringSession session, Day day)
        {
            this.session = session;

            // The morning is the one whose middle, 07:00, falls inside the day's 24 hours.
            DateTime morning = day.StartDate.AddHours(-7).Date;
            if (morning.AddHours(7) < day.StartDate)
                morning = morning.AddDays(1);
            DateTime from = morning.AddHours(4);
            DateTime to = morning.AddHours(10);
            MeasurementList list = new MeasurementList(
                session.GetMeasures(day, DayTime.Round).FindAll(m => m.DateTime >= from && m.DateTime < to));

            string head = "Показатели утренней динамики АД (" + from.ToString("dd.MM HH:mm") + " - " + to.ToString("HH:mm") + ")";
            AddElement(new TextElement(head, headFont, Color.Black, Align.Center));

            ReportTable table = new ReportTable();
            table.AddColumn(new ReportTableColumn(30f, new TextElement("Показатель", headFont, Color.Black, Align.Center), Color.Gainsboro));
            table.AddColumn(new ReportTableColumn(80f, new TextElement("Величина подъема, мм рт.ст.", headFont, Color.Black, Align.Center), Color.Gainsboro));
            table.AddColumn(new ReportTableColumn(80f, new TextElement("Скорость подъема, мм рт.ст./ч", headFont, Color.Black, Align.Center), Color.Gainsboro));
            AddParameter(table, list, "САД", ParameterType.SAD, ParameterType.UPSAD, ParameterType.SUPSAD);
            AddParameter(table, list, "ДАД", ParameterType.DAD, ParameterType.UPDAD, ParameterType.SUPDAD);
            AddElement(table);
        }

        private void AddParameter(ReportTable table, MeasurementList list, string name,
            ParameterType parameter, ParameterType magnitudeParameter, ParameterType speedParameter)
        {
            ReportTableRow row = table.AddRow();
            row.Cells[0].Content = Text(name);

            // The largest rise from a reading to any later one; the lowest reading so far is the
            // best start for each end.
            Func<Measurement, int> value = m => MeasurementList.GetValue(m, parameter);
            int rise = 0;
            double hours = 0;
            Measurement lowest = null;
            foreach (Measurement m in list)
            {
                if (lowest != null && value(m) - value(lowest) > rise)
                {
                    rise = value(m) - value(lowest);
                    hours = (m.DateTime - lowest.DateTime).TotalHours;
                }
                if (lowest == null || value(m) < value(lowest))
                    lowest = m;
            }

            if (list.Count < 2)
            {
                row.Cells[1].Content = Text("недостаточно измерений");
                return;
            }
            row.Cells[1].Content = Text(Describe(rise, magnitudeParameter));
            row.Cells[2].Content = Text(Describe(hours > 0 ? (int)Math.Round(rise / hours) : 0, speedParameter));
        }

        /// <summary>
        /// The value followed by its verbal class and range from the session's thresholds.
        /// </summary>
        private string Describe(int value, ParameterType parameter)
        {
            Threshold th = session.Thresholds.GetThreshold(value, parameter, DayTime.Round);
            return th == null ? value.ToString() : value + " " + th;
        }

        private TextElement Text(string s)
        {
            return new TextElement(s, cellFont, Color.Black, Align.Left);
        }
    }
}
