/*
 * Writes sessions, patient files and settings to streams or to a temporary folder, reads them back
 * and checks each field. MakeSession builds the same six-measurement session for every test. Write
 * turns a session into text, so two writes can be compared as strings. The folder is made in the
 * constructor and deleted with its contents in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Soltebex.Tests
{
    public class FilesTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own empty
        /// folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "soltebex-files-" + Guid.NewGuid().ToString("N"));

        public FilesTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// Deletes recursively, because the tests leave files in the folder.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Measurement i+1 starts 30·i minutes after start with values rising by i. For example, i
        /// = 2 gives Number 3 at start + 60 min with SAD 122 and DAD 82, lying horizontally.
        /// </summary>
        static MonitoringSession MakeSession(DateTime start)
        {
            List<Measurement> list = new List<Measurement>();
            for (int i = 0; i < 6; i++)
                list.Add(new Measurement
                {
                    Number = i + 1, DateTime = start.AddMinutes(30 * i), SAD = (byte)(120 + i), DAD = (byte)(80 + i),
                    SrAD = (byte)(93 + i), Pulse = (byte)(70 + i), Error = MeasureError.None,
                    Orientation = i == 2 ? Orientation.Horizontal : Orientation.Vertical
                });
            // Only measurement 2 carries pulsation data, checked after the round trip.
            list[1].PulsationsStages.Add(new PulsationsStage { Gain = 3, Thr = 4, Pressure = 150, A1 = 1, A2 = 2, OSC = new byte[] { 5, 9, 7 } });
            // Measurement 6 gets SAD 250, so the drop limits can reject it.
            list[5].SAD = 250;
            MonitoringSession s = new MonitoringSession(list, true, 7, 22);
            s.DateTime = start;
            return s;
        }

        static string Write(MonitoringSession s, Patient p)
        {
            // ToArray returns the whole stream content regardless of the current position.
            MemoryStream ms = new MemoryStream();
            XmlMonitoringSessionFormatter.ToStream(s, p, ms);
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        [Fact]
        public void SessionWithEditsIsReadBackEqual()
        {
            MonitoringSession s = MakeSession(new DateTime(2012, 3, 4, 9, 30, 0));
            s.ID = 17; s.Name = "Сеанс"; s.Hand = Hand.Right; s.Cuff = Cuff.ChildBig; s.DayInterval = 15; s.NightInterval = 30;
            s.ChildMode = true; s.Age = 45; s.Height = 180; s.Weight = 80; s.HistoryNum = "12/3"; s.Section = "Кардиология";
            s.Palace = "5"; s.Reason = "Гипертония"; s.SleepQuality = "хорошее"; s.Healer = "Иванов"; s.Diagnostic = "Петров";
            s.Conclusion = "Строка 1\r\nСтрока 2";
            s.SadCorrection = 5; s.DadCorrection = -3; s.CompressionCorrection = true;
            s.DropSADMax = 220;
            // Measurement 3 goes from 122 to 111, so the reader must keep both the edit and the
            // original value.
            s.FindMeasurement(3).SAD = 111;
            s.FindMeasurement(3).Note = "после нагрузки";
            s.FindMeasurement(4).Error = MeasureError.UserDeleted;
            // Measurement 6 is already rejected before writing; its error is kept to compare after
            // reading.
            MeasureError dropped = s.FindMeasurement(6).Error;
            Assert.NotEqual(MeasureError.None, dropped);
            ThresholdList t = new ThresholdList();
            t.Name = "Мой";
            t.Thresholds[0].Max = 99;
            s.Thresholds = t;
            HypotensionThresholdList h = new HypotensionThresholdList();
            h.Name = "Гипо";
            h.Thresholds.Add(new Threshold(int.MinValue, false, 91, false, ParameterDeviation.Lowered, ParameterType.SAD, DayTime.Day));
            s.HypotensionThresholds = h;
            ControlMeasures cm = new ControlMeasures();
            cm.Measurements[1].Manual.Sad = 131;
            cm.Measurements[2].Hardware.Dad = 77;
            s.AfterControlMeasures = cm;

            string text = Write(s, null);
            MonitoringSession r = XmlMonitoringSessionFormatter.FromStream(new MemoryStream(Encoding.UTF8.GetBytes(text))).Sessions[0];

            // Writing the read-back session gives the same text, so nothing written is lost or
            // changed by reading.
            Assert.Equal(text, Write(r, null));
            Assert.Equal(111, r.FindMeasurement(3).SAD);
            Assert.Equal("после нагрузки", r.FindMeasurement(3).Note);
            Assert.True(r.IsMeasurementEdited(r.FindMeasurement(3)));
            Assert.Equal(122, r.GetOriginalMeasurement(3).SAD);
            // Corrections are subtracted on reading: 120 − 5 = 115 and 80 − (−3) = 83.
            Assert.Equal(115, r.FindMeasurement(1).SAD);
            Assert.Equal(83, r.FindMeasurement(1).DAD);
            Assert.Equal(MeasureError.UserDeleted, r.FindMeasurement(4).Error);
            Assert.Equal(dropped, r.FindMeasurement(6).Error);
            Assert.DoesNotContain(r.FindMeasurement(6), r.GetMeasures(null, DayTime.Round));
            // Deleted and rejected measurements still count among the six.
            Assert.Equal(6, r.Measurements.Count);
            Assert.Equal(new byte[] { 5, 9, 7 }, r.GetOriginalMeasurement(2).PulsationsStages[0].OSC);
            Assert.Equal(150, r.GetOriginalMeasurement(2).PulsationsStages[0].Pressure);
            Assert.Equal(Orientation.Horizontal, r.GetOriginalMeasurement(3).Orientation);
            Assert.Equal("Строка 1\r\nСтрока 2", r.Conclusion);
            Assert.Equal(99, r.Thresholds.Thresholds[0].Max);
            Assert.Equal("Гипо", r.HypotensionThresholds.Name);
            Assert.Equal(131, r.AfterControlMeasures.Measurements[1].Manual.Sad);
            Assert.Equal(77, r.AfterControlMeasures.Measurements[2].Hardware.Dad);
            Assert.Equal(new DateTime(2012, 3, 4, 9, 30, 0), r.DateTime);
            Assert.Equal(Cuff.ChildBig, r.Cuff);
            Assert.Equal("Петров", r.Diagnostic);
            // The drop-limit rejection is recomputed after reading, not frozen: 250-5 = 245 > 220.
            r.DropSADMax = 255;
            Assert.Contains(r.FindMeasurement(6), r.GetMeasures(null, DayTime.Round));
        }

        [Fact]
        public void PatientFileKeepsTwoSessionsAndToolFilesOpen()
        {
            // The patient file lives in the test folder, so PatientsList.Load below sees it with
            // the other files.
            string path = Path.Combine(dir, "patient.xml");
            Patient p = new Patient(path) { Surname = "Иванова", Name = "Анна", Patronymic = "Сергеевна", Male = false };
            p.Sessions.Add(MakeSession(new DateTime(2012, 3, 4, 9, 0, 0)));
            p.Sessions.Add(MakeSession(new DateTime(2012, 5, 6, 10, 0, 0)));
            p.Save();

            // Файл утилиты MD01M: один сеанс без данных пациента; сеанс null - файл без сеансов.
            using (Stream stream = File.Create(Path.Combine(dir, "out.xml")))
                XmlMonitoringSessionFormatter.ToStream(MakeSession(new DateTime(2012, 7, 8, 11, 0, 0)), null, stream);
            using (Stream stream = File.Create(Path.Combine(dir, "empty.xml")))
                XmlMonitoringSessionFormatter.ToStream(null, null, stream);
            // A file whose session ID is not a number.
            File.WriteAllText(Path.Combine(dir, "broken.xml"), "<Patient><Session ID=\"x\"/></Patient>");

            Patient q = Patient.FromFile(path);
            Assert.Equal("Иванова Анна Сергеевна", q.GetFullName());
            // Male = false gives "женский".
            Assert.Equal("женский", q.GetSexString());
            Assert.Equal(2, q.Sessions.Count);
            Assert.Equal(new DateTime(2012, 5, 6, 10, 0, 0), q.Sessions[1].DateTime);

            Patient tool = Patient.FromFile(Path.Combine(dir, "out.xml"));
            Assert.Single(tool.Sessions);
            // A file with no patient data gives empty name and sex strings rather than null.
            Assert.Equal("", tool.GetFullName());
            Assert.Equal("", tool.GetSexString());
            Assert.Empty(Patient.FromFile(Path.Combine(dir, "empty.xml")).Sessions);

            PatientsList.Load(dir);
            // Four files are in the folder but three patients are expected.
            Assert.Equal(3, PatientsList.Patients.Count);
        }

        [Fact]
        public void SettingsAreSavedAndLoaded()
        {
            string path = Path.Combine(dir, "settings.dat");
            // The file does not exist yet, so Load returns the defaults checked below.
            Settings d = Settings.Load(path);
            Assert.True(d.PrintDayStats);
            Assert.False(d.PrintOnlyFirstDay);
            Assert.Null(d.MD01Port);

            d.PrintDayStats = false;
            d.PrintOnlyFirstDay = true;
            d.CompanyName = "Клиника";
            d.MD01Port = "ttyS1";
            ThresholdList t = new ThresholdList();
            t.Name = "Мой";
            t.Thresholds[0].Max = 99;
            d.ThresholdTemplates.Add(t);
            HypotensionThresholdList h = new HypotensionThresholdList();
            h.Name = "Гипо";
            d.HypotensionThresholdTemplates.Add(h);
            d.Save(path);

            Settings l = Settings.Load(path);
            Assert.False(l.PrintDayStats);
            Assert.True(l.PrintOnlyFirstDay);
            Assert.Equal("Клиника", l.CompanyName);
            Assert.Equal("ttyS1", l.MD01Port);
            Assert.Equal(99, l.GetThresholdList("Мой").Thresholds[0].Max);
            Assert.NotNull(l.GetHypotensionThresholdList("Гипо"));
            // An unknown template name gives null.
            Assert.Null(l.GetThresholdList("Нет"));

            // Content that cannot be read as settings makes Load fall back to the defaults, so
            // PrintDayStats is true again.
            File.WriteAllText(path, "не настройки");
            Assert.True(Settings.Load(path).PrintDayStats);
        }
    }
}
