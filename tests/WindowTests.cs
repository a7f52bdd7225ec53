/*
 * Tests the main window, the program's start-up with a file and a date, and the patient import
 * wizard against a patient file written fresh into a temporary folder for each test. The
 * constructor creates that folder and Dispose deletes it and clears the static Env.MainForm, so a
 * window registered by one test is not seen by the next. Modal message boxes and dialogs are
 * handled by WinForms timers that tick inside their message loops, record what was shown and close
 * the form, so each blocking call returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Soltebex.Tests
{
    public class WindowTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test-class instance gives each test its own folder, since xUnit builds
        /// one instance per test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "soltebex-window-" + Guid.NewGuid().ToString("N"));

        public WindowTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Env.MainForm = null;
            // The recursive delete also removes the patient file and any import file the test
            // wrote.
            Directory.Delete(dir, true);
        }

        /// <summary>A patient file holding one session of readings every 30 min over 26 hours; the first has two pulsation steps.</summary>
        private string WritePatientFile()
        {
            // The fixed start shows up in the window title as 05.03.2024. The start-up test also
            // looks up this exact minute (10:00).
            DateTime start = new DateTime(2024, 3, 5, 10, 0, 0);
            List<Measurement> list = new List<Measurement>();
            // Readings i = 0..52 lie 30 minutes apart, so the last is at 52 × 30 = 1560 min = 26 h
            // after the start. SAD cycles 120..139, DAD 80..89 and SrAD 95..104.
            for (int i = 0; i < 53; i++)
            {
                list.Add(new Measurement
                {
                    Number = i + 1,
                    DateTime = start.AddMinutes(30 * i),
                    SAD = (byte)(120 + i % 20),
                    DAD = (byte)(80 + i % 10),
                    SrAD = (byte)(95 + i % 10),
                    Pulse = 70
                });
            }
            // The two steps on the first reading get pressures 150 and 140.
            for (int s = 0; s < 2; s++)
                list[0].PulsationsStages.Add(new PulsationsStage { Gain = 1, Thr = 10, OSC = new byte[] { 5, 6, 7 }, Pressure = 150 - 10 * s });
            MonitoringSession session = new MonitoringSession(list, false, 7, 23);
            session.DateTime = start;
            string path = Path.Combine(dir, "patient.xml");
            using (FileStream fs = File.Create(path))
            {
                // The file is written through the XML formatter, so each test then reads it back
                // with Patient.FromFile like the application does.
                XmlMonitoringSessionFormatter.ToStream(session, null, fs);
            }
            return path;
        }

        [Fact]
        public void MainFormShowsTheSessionInEveryControlAndSavesItsChangesOnClose()
        {
            string path = WritePatientFile();
            Patient patient = Patient.FromFile(path);
            MonitoringSession session = patient.Sessions[0];

            // Disposed even when an assertion fails, so no window is left to later tests.
            using (MainForm form = new MainForm(patient, session))
            {
                // Building the window registers it in Env.MainForm, which Dispose later clears.
                Assert.Same(form, Env.MainForm);
                form.Show();
                Application.DoEvents();

                Assert.Same(session, form.enabledMeasurementListViewer.Session);
                Assert.Same(session, form.disabledMeasurementListViewer.Session);
                Assert.Same(session, form.correctionEditor.Session);
                Assert.Same(session, form.reportViewer.Session);
                Assert.Same(session, form.cosinorGraph.Session);
                Assert.Same(session, form.pulsationsGraph.Session);
                Assert.Same(session, form.bellGraph.Session);
                Assert.Contains("05.03.2024", form.Text);

                // The day choice: "all days" and then one item a day of the session.
                Assert.Equal(session.Days.Count + 1, form.cmbDay.Items.Count);
                // Index 2 is the second day, because index 0 is the "all days" item.
                form.cmbDay.SelectedIndex = 2;
                Assert.Same(session.Days[1], form.enabledMeasurementListViewer.SelectedDay);
                Assert.Same(session.Days[1], form.cosinorGraph.SelectedDay);

                // The conclusion button (and Program's showconclusion) opens the conclusion editor.
                bool opened = false;
                // A WinForms timer ticks on the UI thread. If the conclusion editor is shown
                // modally, the ticks run inside its loop and close it, so the click below returns.
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f is Soltebex.Forms.ConclusionEditorForm)
                        {
                            opened = true;
                            f.Close();
                        }
                };
                timer.Start();
                form.tlbConclusion_Click(form, EventArgs.Empty);
                // By this point the editor is closed, so the timer is only disposed.
                timer.Dispose();
                Assert.True(opened);

                // A change of the session is written to the patient file when the window closes.
                session.Conclusion = "Норма";
                form.Close();
            }
            // Reading the file again proves that closing the window saved the session, not just
            // the object in memory.
            Assert.Equal("Норма", Patient.FromFile(path).Sessions[0].Conclusion);
        }

        [Fact]
        public void ReportTabFollowsTheMeasurementSelectedInTheList()
        {
            Patient patient = Patient.FromFile(WritePatientFile());
            MonitoringSession session = patient.Sessions[0];
            using (MainForm form = new MainForm(patient, session))
            {
                form.Show();
                // The report type combo, the grid and the shown element are private fields, so the
                // test reaches them through reflection.
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                ((ComboBox)typeof(Soltebex.Controls.ReportViewer).GetField("cmbReportType", flags).GetValue(form.reportViewer)).SelectedIndex = 3;
                // The window turns on the frame around the step clicked in the pulsation graph.
                Assert.True(form.pulsationsGraph.DrawSelectedStageFrame);
                // Each step takes one unit and the axis holds them all, the last one too.
                var curve = form.pulsationsGraph.GraphPane.CurveList[0];
                // With two steps of one unit each, the last point lies at X of 1.5 or beyond, and
                // the axis maximum must still cover it.
                Assert.InRange(curve.Points[curve.Points.Count - 1].X, 1.5, form.pulsationsGraph.GraphPane.XAxis.Scale.Max);

                // The arrow key moves to a row of the second day: the morning block is rebuilt for that day.
                form.cmbDay.SelectedIndex = 2;
                JalneVia.PADataTable grid = (JalneVia.PADataTable)typeof(Soltebex.Controls.EnabledMeasurementListViewer)
                    .GetField("dgMeasurements", flags).GetValue(form.enabledMeasurementListViewer);
                grid.SelectedRow = grid.Rows[0];
                // OnKeyUp is protected, so the Down key is delivered by reflection from row 0 of
                // the second day's rows.
                typeof(JalneVia.PADataTable).GetMethod("OnKeyUp", flags).Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
                Assert.Same(session.Days[1], session.ActiveDay);
                var shown = (TelnoNor.Reports.ElementsContainer)typeof(Soltebex.Controls.ReportViewer).GetField("element", flags).GetValue(form.reportViewer);
                // The report is checked by comparing its first element's text with a block built
                // directly for the same day.
                Assert.Equal(new Soltebex.Report.MorningDynamicReportBlock(session, session.Days[1]).Elements[0].ToString(), shown.Elements[0].ToString());
                // Moving the active day does not mark the session as changed, so closing the
                // window would not rewrite the file.
                Assert.False((bool)typeof(MainForm).GetField("sessionChanged", flags).GetValue(form));
            }
        }

        [Fact]
        public void StartWithAFileAndADateOpensTheSessionOfThatMinuteOnly()
        {
            string path = WritePatientFile();
            // Main is a non-public static method of the program class, so it is reached through
            // reflection. Its string array is wrapped as the single argument.
            MethodInfo main = typeof(MainForm).Assembly.GetType("Soltebex.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            // Two hours after the session's start: a message and no window.
            List<string> messages = ClickAndCollectMessages(() => main.Invoke(null, new object[] { new[] { path, "2024-03-05 12:00" } }));
            // At 12:00 no session starts, so Main shows exactly one message and never opens a
            // window.
            Assert.StartsWith("Данные мониторирования на ", Assert.Single(messages));
            Assert.Null(Env.MainForm);

            // At 10:00 the session matches: no message appears, and the helper's timer closes the
            // main window so Main returns. Env.MainForm keeps pointing at that window until
            // Dispose.
            Assert.Empty(ClickAndCollectMessages(() => main.Invoke(null, new object[] { new[] { path, "2024-03-05 10:00" } })));
            Assert.Contains("05.03.2024 10:00", Env.MainForm.Text);
        }

        [Fact]
        public void ImportWizardGoesPatientFileImportAndRefusesEmptyChoices()
        {
            string path = WritePatientFile();
            Patient patient = Patient.FromFile(path);
            string rpt = Path.Combine(dir, "import.rpt");
            File.WriteAllText(rpt, RptText);

            using (ImportPatientWizard wizard = new ImportPatientWizard(patient))
            {
                wizard.Show();
                // Find with searchAllChildren reaches the content panel nested inside the wizard,
                // and the step control is its only child of that type.
                SelectPatientControl patients = wizard.Controls.Find("pnlContent", true)[0].Controls.OfType<SelectPatientControl>().Single();
                Assert.Same(patient, patients.Patient);

                // No patient chosen: the wizard stays on the first step.
                int chosen = patients.lstPatients.SelectedIndex;
                patients.lstPatients.SelectedIndex = -1;
                // Clearing the selection makes Next show the no-patient message, and the wizard
                // stays on step 0.
                Assert.Equal(new[] { "Пациент не выбран" }, ClickAndCollectMessages(wizard.btnNext.PerformClick));
                Assert.Equal(0, wizard.Step);

                patients.lstPatients.SelectedIndex = chosen;
                Assert.Empty(ClickAndCollectMessages(wizard.btnNext.PerformClick));
                Assert.Equal(1, wizard.Step);
                // On the file step Next is disabled, leaving Finish as the only way forward.
                Assert.False(wizard.btnNext.Enabled);
                SelectFileControl file = wizard.Controls.Find("pnlContent", true)[0].Controls.OfType<SelectFileControl>().Single();

                // Finish checks an empty file name first, then a missing file. Neither closes the
                // wizard.
                Assert.Equal(new[] { "Файл не выбран" }, ClickAndCollectMessages(wizard.btnFinish.PerformClick));
                file.FileName = Path.Combine(dir, "absent.rpt");
                Assert.Equal(new[] { "Файл не существует" }, ClickAndCollectMessages(wizard.btnFinish.PerformClick));
                Assert.True(wizard.Visible);

                // Back keeps the chosen patient; the import adds the session and saves the patient.
                wizard.btnBack.PerformClick();
                Assert.Equal(0, wizard.Step);
                Assert.Same(patient, patients.Patient);
                wizard.btnNext.PerformClick();
                file.FileName = rpt;
                Assert.Empty(ClickAndCollectMessages(wizard.btnFinish.PerformClick));
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                Assert.Same(patient, wizard.patient);
                Assert.Contains(wizard.session, patient.Sessions);
            }
            // The patient file now holds the written session plus the imported one.
            Assert.Equal(2, Patient.FromFile(path).Sessions.Count);
        }

        /// <summary>Clicks (or starts), closing and collecting every message box it opens and closing the main window it runs.</summary>
        private static List<string> ClickAndCollectMessages(Action click)
        {
            List<string> messages = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // A form is taken as a message box when its type has a private instance field
                    // msgbox_text. The text of that field is what gets collected.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(f));
                        f.Close();
                    }
                    else if (f is MainForm)
                        f.Close();
                }
            };
            timer.Start();
            // The click runs synchronously. Any modal loop it opens still processes the timer's
            // ticks.
            click();
            // Stopping before disposing keeps a late tick from closing forms that belong to the
            // rest of the test.
            timer.Stop();
            timer.Dispose();
            return messages;
        }

        /// <summary>
        /// A header line with a date, a time and two numbers, then three readings of four values
        /// after the time, all on 06.03.2024.
        /// </summary>
        private const string RptText = "06.03.2024 09:00 7 23\n09:00 130 85 72 0\n09:30 128 84 70 0\n10:00 125 82 71 0\n";
    }
}
