/*
 * Builds the patient and monitoring-session header of a report as a list of text elements. Each
 * entry pairs a bold label with a regular value in 3.5 mm black Arial. AddTextElement makes one
 * element per pair, and AppendText puts several pairs into one shared element.
 */
using System;
using TelnoNor.Reports;
using System.Drawing;

namespace Soltebex.Report
{
    class PatientInfoReportBlock : ElementsContainer
    {
        public PatientInfoReportBlock(Patient patient, MonitoringSession session)
        {
            AddTextElement("Ф.И.О. пациента: ", patient.GetFullName());
            TextElement infoElement = new TextElement();
            // Age, sex, height and weight go into a single element, and so do the groups built
            // below.
            AppendText(infoElement, "Возраст: ", session.Age.ToString());
            AppendText(infoElement, "Пол: ", patient.GetSexString());
            AppendText(infoElement, "Рост [см]: ", session.Height.ToString());
            AppendText(infoElement, "Вес [кг]: ", session.Weight.ToString());
            AddElement(infoElement);

            infoElement = new TextElement();
            AppendText(infoElement, "№ ист. болезни: ", session.HistoryNum);
            AppendText(infoElement, "Отделение: ", session.Section);
            AppendText(infoElement, "Палата: ", session.Palace);
            AddElement(infoElement);

            AddTextElement("Показания для постановки монитора: ", session.Reason);
            AddTextElement("Начало мониторирования: ", session.DateTime.ToString("dd.MM.yyyy HH:mm"));
            // Counts from the session start to the last measurement's time, so the session needs
            // at least one measurement.
            TimeSpan span = session.Measurements[session.Measurements.Count - 1].DateTime.Subtract(session.DateTime);
            // Only whole hours are kept: 1 day, 3 hours and 50 minutes gives 27.
            int h = span.Days * 24 + span.Hours;
            AddTextElement("Общее время мониторирования(часов): ", h.ToString());
            infoElement = new TextElement();
            AppendText(infoElement, "Количество измерений: ", session.Measurements.Count.ToString());
            // Uses float arithmetic and then truncates: 37 successful out of 40 gives 92.5, shown
            // as 92.
            int successPercent = (int)(100f * session.GetSuccessfulMeasurements().Count / session.Measurements.Count);
            AppendText(infoElement, "Удачных: ", session.GetSuccessfulMeasurements().Count + "(" + successPercent + "%)");
            AddElement(infoElement);
            infoElement = new TextElement();
            // Any hand other than Left is printed as right.
            AppendText(infoElement, "Рука: ", session.Hand == Hand.Left ? "левая" : "правая");
            // A cuff value outside the four handled ones leaves the value empty.
            string cuffString = string.Empty;
            if (session.Cuff == Cuff.Average)
                cuffString = "взрослая средняя";
            else if (session.Cuff == Cuff.Big)
                cuffString = "взрослая большая";
            else if (session.Cuff == Cuff.ChildAverage)
                cuffString = "детcкая средняя";
            else if (session.Cuff == Cuff.ChildBig)
                cuffString = "детская большая";
            AppendText(infoElement, "Манжета: ", cuffString);
            AddElement(infoElement);
            AddTextElement("Метод измерения: ", "осциллометрический");
            infoElement = new TextElement();
            AppendText(infoElement, "Интервал между измерениями: день: ", session.DayInterval.ToString());
            AppendText(infoElement, "Ночь: ", session.NightInterval.ToString());
            AddElement(infoElement);
            AddTextElement("Качество сна: ", session.SleepQuality);
            // The line reads "не проводилась" only when both pressure corrections are zero and no
            // decompression correction was made.
            if (session.DadCorrection == 0 && session.SadCorrection == 0 && session.CompressionCorrection == false)
                AddTextElement("Коррекция данных: ", "не проводилась");
            else
            {
                const string format = "на декомпрессию: {0}. САД: {1} ДАД: {2}";
                // For example, decompression on, SAD 5 and DAD 3 give "на декомпрессию: да. САД: 5
                // ДАД: 3".
                string s = session.CompressionCorrection == true ? "да" : "нет";
                AddTextElement("Коррекция данных: ", string.Format(format, s, session.SadCorrection, session.DadCorrection));
            }
            // The doctor lines are left out when the name is blank after trimming.
            if (session.Healer.Trim() != "")
                AddTextElement("Лечащий врач: ", session.Healer);
            if (session.Diagnostic.Trim() != "")
                AddTextElement("Врач-диагност: ", session.Diagnostic);

        }

        /// <summary>
        /// Makes a separate element for one label and value pair and adds it to the container.
        /// </summary>
        void AddTextElement(string label, string value)
        {
            TextElement el = new TextElement();
            el.AppendText(label, new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter), Color.Black);
            el.AppendText(value, new Font("Arial", 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter), Color.Black);
            AddElement(el);
        }
        /// <summary>
        /// Adds the pair to an element the caller owns; the caller adds that element itself.
        /// </summary>
        void AppendText(TextElement el, string label, string value)
        {
            el.AppendText(label, new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter), Color.Black);
            el.AppendText(value, new Font("Arial", 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter), Color.Black);
        }
    }
}
