/*
 * Collects company details and print options, saves them to Env.Settings, and builds a TelnoNor
 * report for one patient's monitoring session, which is then shown in a print preview. The
 * constructor fills the controls from Env.Settings. btnOK_Click writes the controls back first and
 * then builds the report from Env.Settings rather than from the checkboxes, so the save has to
 * come before the build. The report has a page header and footer, a patient block, per-day
 * sections picked by the flags, and session-wide graph and conclusion blocks. Once the standard
 * print dialog is accepted, the document goes to a preview window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using TelnoNor.Reports;

namespace Soltebex.Report			
{
    public partial class ReportDialog : Form
    {
        /// <summary>
        /// Both are kept only for btnOK_Click, which reads the patient's name, the session date,
        /// the days and the measurements from them.
        /// </summary>
        private Patient patient;
        private MonitoringSession session;

        public ReportDialog(Patient patient, MonitoringSession session)
        {
            InitializeComponent();

            this.patient = patient;
            this.session = session;

            // The controls start from the stored settings, so the dialog opens with the choices
            // last saved by btnOK_Click.
            txtCompanyContacts.Text = Env.Settings.CompanyContacts;
            txtCompanyName.Text = Env.Settings.CompanyName;
            chkPrintOnlyFirstDay.Checked = Env.Settings.PrintOnlyFirstDay;
            chkPrintCosinorAnalysis.Checked = Env.Settings.PrintCosinorAnalysis;
            chkPrintBPMGraph.Checked = Env.Settings.PrintBMPGraph;
            chkPrintMeasuresList.Checked = Env.Settings.PrintMeasuresList;
            chkPrintConclusion.Checked = Env.Settings.PrintConclusion;
            chkPrintControlMeasures.Checked = Env.Settings.PrintControlMeasures;
            chkPrintDayStats.Checked = Env.Settings.PrintDayStats;
            chkPrintHigherPressureIndexes.Checked = Env.Settings.PrintHigherPressureIndexes;
            chkPrintLowerPressureIndexes.Checked = Env.Settings.PrintLowerPressureIndexes;
            chkPrintMorningDynamic.Checked = Env.Settings.PrintMorningDynamic;
            chkPrintNightDynamic.Checked = Env.Settings.PrintNightDynamic;
            
            btnOK.Focus();
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            /*
             * Сохр. параметры печати
             * Создает отчет (Report)
             * Добавл. в отчет верхний и нижний колонтитулы
             * Добавл. в отчет блок с информ. о пациенте
             * в цикле добавляет в отчет для каждых суток мониторирования:
             *  - сутки
             *  - интервал времени
             *  - статистику
             *  - индексы повыш. давления
             *  - индексы пониж. давления
             *  - динамику ночных показателей
             *  - динамику утренних показателей
             *  - контрольные измерения
             *  - косинор-анализ
             *  - список измерений
             * затем добавляет в отчет (в конец)
             *  - гафик изменения АД во время всего мониторирования
             *  - заключение
             * вызывает стандартный диалог печати
             * запускает предварительный просмотр      
             * закрывает себя
             */
        	
            #region Сохраняем параметры печати
            Env.Settings.CompanyName = this.txtCompanyName.Text;
            Env.Settings.CompanyContacts = this.txtCompanyContacts.Text;
            Env.Settings.PrintOnlyFirstDay = this.chkPrintOnlyFirstDay.Checked;
            Env.Settings.PrintCosinorAnalysis = this.chkPrintCosinorAnalysis.Checked;
            Env.Settings.PrintBMPGraph = this.chkPrintBPMGraph.Checked;
            Env.Settings.PrintMeasuresList = this.chkPrintMeasuresList.Checked;
            Env.Settings.PrintConclusion = this.chkPrintConclusion.Checked;
            Env.Settings.PrintControlMeasures = this.chkPrintControlMeasures.Checked;
            Env.Settings.PrintDayStats = this.chkPrintDayStats.Checked;
            Env.Settings.PrintHigherPressureIndexes = this.chkPrintHigherPressureIndexes.Checked;
            Env.Settings.PrintLowerPressureIndexes = this.chkPrintLowerPressureIndexes.Checked;
            Env.Settings.PrintMorningDynamic = this.chkPrintMorningDynamic.Checked;
            Env.Settings.PrintNightDynamic = this.chkPrintNightDynamic.Checked;
            #endregion

            TelnoNor.Reports.Report report = new TelnoNor.Reports.Report(new RectangleF(10, 10, 190, 280));

            Font font = new Font("Arial", 3, FontStyle.Bold, GraphicsUnit.Millimeter);

            #region Добавляем в отчет верхний колонтитул
            report.PageHeader = new ElementsContainer();

            // string.Format only inserts the two literal tokens, so the header text carries them
            // unchanged into the TextElement.
            string s = string.Format("Страница {0} из {1}", "%PAGE_NUMBER", "%PAGES_COUNT");
            report.PageHeader.AddElement(new TextElement(s, font, Color.Black, Align.Left));


            s = string.Format("Пациент: {0} Дата мониторирования: {1}", patient.GetFullName(), session.DateTime.ToString("dd.MM.yyyy"));
            report.PageHeader.AddElement(new TextElement(s, font, Color.Black, Align.Left));
            report.PageHeader.AddElement(new TextElement(Env.Settings.CompanyName, font, Color.Black, Align.Left));
            report.PageHeader.AddElement(new TextElement(Env.Settings.CompanyContacts, font, Color.Black, Align.Left));
            report.PageHeader.AddElement(new SeparatorElement(0.5f, Color.Black));
            #endregion

            #region Добавляем в отчет нижний колонтитул
            report.PageFooter = new ElementsContainer();
            report.PageFooter.AddElement(new SeparatorElement(0.5f, Color.Black));

            TextElement footer = new TextElement("Дата печати: " + DateTime.Now.ToString("dd.MM.yyyy"), font, Color.Gray, Align.Right);
            // Appended to the same right-aligned element rather than added as a separate footer
            // element.
            footer.AppendText("     Ормад 3.2 © 2006 - 2012", font, Color.Gray);
            
            report.PageFooter.AddElement(footer);
            #endregion

            report.AddElement(new PatientInfoReportBlock(patient, session));

            report.AddElement(new SeparatorElement(3));

            Font overFont = new Font("Arial", 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter);

            #region Цикл добавляет данные за каждые сутки
            // i numbers the days from 1 and goes up for every entry in session.Days, including
            // days skipped for having no measurements, so a printed day number follows its
            // position in the list. Example: if the first day is empty and the second is not, the
            // second prints as "2 сутки" and, because i is 2, it is preceded by a page break.
            int i = 1;
            foreach (Day day in session.Days) {
                // Only Count is used: a day with no Round measurements gets no section at all.
                MeasurementList morningMeasures = session.GetMeasures(day, DayTime.Round);

                if (morningMeasures.Count != 0) {
                    if (i != 1)
                        report.AddElement(new PageBreak());

                    // Reassigning the local does not affect the header and footer elements, which
                    // keep the 3 mm font they were built with.
                    font = new Font("Arial", 5, FontStyle.Bold, GraphicsUnit.Millimeter);
                    string time = day.StartDate.ToString("dd.MM.yyyy HH:mm")
                        + " - " + day.EndDate.ToString("dd.MM.yyyy HH:mm");

                    report.AddElement(new TextElement(i + " сутки (" + time + ")", font, Color.Black, Align.Left));

                    string overTime = "День: " + day.DayTimeStart.ToString("HH:mm")
                        + " - " + day.DayTimeEnd.ToString("HH:mm");
                    report.AddElement(new TextElement(overTime, overFont, Color.Black, Align.Left));

                    if (Env.Settings.PrintDayStats) {
                        report.AddElement(new DayStatsReportBlock(session, day));
                        report.AddElement(new SeparatorElement(5));
                    }

                    if (Env.Settings.PrintHigherPressureIndexes) {
                        report.AddElement(new HigherPressureIndexesReportBlock(session, day));
                        report.AddElement(new SeparatorElement(5));
                    }

                    if (Env.Settings.PrintLowerPressureIndexes) {
                        report.AddElement(new LowerPressureIndexesReportBlock(session, day));
                        report.AddElement(new SeparatorElement(5));
                    }

                    if (Env.Settings.PrintNightDynamic) {
                        report.AddElement(new NightDynamicReportBlock(session, day));
                        report.AddElement(new SeparatorElement(5));
                    }

                    if (Env.Settings.PrintMorningDynamic) {
                        report.AddElement(new MorningDynamicReportBlock(session, day));
                        report.AddElement(new SeparatorElement(5));
                    }

                    if (Env.Settings.PrintControlMeasures) {
                        // This block is built from the session alone, so every printed day gets
                        // one built from the same input.
                        report.AddElement(new ControlMeasuresReportBlock(session));
                        report.AddElement(new SeparatorElement(5));
                    }

                    if (Env.Settings.PrintCosinorAnalysis) {
                        // The cosinor block always starts a new page; a measures list after it
                        // follows without a break.
                        report.AddElement(new PageBreak());
                        report.AddElement(new CosinorAnalysisReportBlock(session, day));
                    }

                    if (Env.Settings.PrintMeasuresList) {
                        report.AddElement(new MeasuresListReportBlock(session, day));
                    }
                }

                // This check runs after the section whether or not the day had measurements, so
                // with the option set only the first day in the list is ever looked at.
                if (Env.Settings.PrintOnlyFirstDay)
                    break;

                i++;
            }
            #endregion

            #region Добавляем в отчет глобальные данные за все сутки

            // Графически
            if (Env.Settings.PrintBMPGraph) {
                // The graph and conclusion are added once, after all day sections, and the graph
                // starts on a new page.
                report.AddElement(new PageBreak());
                report.AddElement(new BPMGraphReportBlock(session));
            }

            // Заключение
            if (Env.Settings.PrintConclusion) {
                report.AddElement(new ConclusionReportBlock(session.Conclusion));
            }
            #endregion

            using (PrintDocument pd = new PrintDocument()) {
                using (PrintDialog dlg = new PrintDialog()) {
                    PrintController controller = pd.PrintController;
                    dlg.Document = pd;
                    dlg.UseEXDialog = true;
                    if (dlg.ShowDialog() == DialogResult.OK) {
                        // Mono's PrintDialog wraps the document's controller for printing, and
                        // Mono's preview then prints with that wrapper to the printer instead of
                        // previewing; the preview gets the controller it had before the dialog.
                        pd.PrintController = controller;
                        using (PrintPreviewDialog ppd = new PrintPreviewDialog()) {
                            ppd.Document = pd;
                            // This is done before ShowDialog, because the preview renders pd when
                            // it opens.
                            report.InitializePrint(pd);
                            // The form is hidden rather than closed so it can still be the
                            // preview's owner; it is closed after the preview returns.
                            this.Hide();
                            ppd.ShowDialog(this);
                            ppd.Close();
                        }
                    }
                    // This runs whether or not the print dialog was accepted, so cancelling
                    // printing also closes this dialog, and the settings saved above are kept
                    // either way.
                    this.Close();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing to Env.Settings, so any option changes made in the dialog are
            // dropped.
            this.Close();
        }
    }
}
