/*
 * Drives the measurement model of MonitoringSession through its own API and through the list
 * viewers and the measurement dialog, whose private handlers and controls are reached by
 * reflection. Each test builds a session with Session and reads which measurements remain through
 * Enabled. The tests check deletion, restore, edits against the session's own original copies,
 * pressure corrections, drop limits, the split into 24-hour days with day and night periods, the
 * batching of Changed, and import from RPT text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Soltebex.Controls;
using Xunit;

namespace Soltebex.Tests
{
    public class ModelTests
    {
        static readonly DateTime Start = new DateTime(2026, 12, 12, 10, 0, 0);

        // Measurements every `step` hours from Start, SAD 120+i, DAD 80, SrAD 93, pulse 70.
        static MonitoringSession Session(int count, double step = 1)
        {
            var list = new List<Measurement>();
            for (int i = 0; i < count; i++)
                list.Add(new Measurement { Number = i + 1, DateTime = Start.AddHours(i * step), SAD = (byte)(120 + i), DAD = 80, SrAD = 93, Pulse = 70 });
            // 7 and 22 bound daytime, which the Days test finds running 07:00 to 22:00; DateTime
            // is set afterwards so that days are counted from Start.
            var s = new MonitoringSession(list, false, 7, 22);
            s.DateTime = Start;
            return s;
        }

        /// <summary>
        /// Null asks for the whole session and Round for day and night together; deleted or
        /// limit-rejected measurements drop out, so this reads as the enabled list.
        /// </summary>
        static int[] Enabled(MonitoringSession s) => s.GetMeasures(null, DayTime.Round).Select(m => m.Number).ToArray();

        /// <summary>
        /// The handlers are private, so reflection calls them as a click would, with a null sender.
        /// </summary>
        static void Call(object o, string method) =>
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, EventArgs.Empty });

        [Fact]
        public void DeleteAndRestoreThroughTheListViewers()
        {
            var s = Session(3);
            var enabled = new EnabledMeasurementListViewer { Session = s };
            var disabled = new DisabledMeasurementListViewer { Session = s };
            // The first measurement starts active.
            Assert.Equal(1, s.ActiveMeasurement.Number);

            // Delete only marks the active measurement UserDeleted; it stays in Measurements, as
            // the count of 3 shows.
            Call(enabled, "btnDelete_Click");
            Assert.Equal(MeasureError.UserDeleted, s.FindMeasurement(1).Error);
            Assert.Equal(new[] { 2, 3 }, Enabled(s));
            Assert.Equal(3, s.Measurements.Count);
            // The deleted active measurement hands the selection on.
            Assert.Equal(2, s.ActiveMeasurement.Number);

            // Measurement 1 is the only disabled one, and restoring it clears the deletion.
            Call(disabled, "btnRestore_Click");
            Assert.Equal(new[] { 1, 2, 3 }, Enabled(s));

            // A device error heading the refilled list cannot be restored.
            s.FindMeasurement(1).Error = (MeasureError)0x51;
            // btnRestore is private, so its Enabled state is read straight from the field.
            Assert.False(((System.Windows.Forms.Button)typeof(DisabledMeasurementListViewer)
                .GetField("btnRestore", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(disabled)).Enabled);
        }

        [Fact]
        public void EditAndRestoreThroughTheMeasurementDialog()
        {
            var s = Session(2);
            int changed = 0;
            s.Changed += x => changed++;
            Measurement m = s.FindMeasurement(2);

            var dialog = new EnabledMeasurementViewDialog(s, m);
            var numSAD = (System.Windows.Forms.NumericUpDown)typeof(EnabledMeasurementViewDialog)
                .GetField("numSAD", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            // Measurement 2 was built with SAD 121 (120 + 1).
            numSAD.Value = 150;
            Call(dialog, "btnOK_Click");
            Assert.Equal(150, m.SAD);
            Assert.True(s.IsMeasurementEdited(m));
            // One OK raises Changed once, not once per field.
            Assert.Equal(1, changed);

            dialog = new EnabledMeasurementViewDialog(s, m);
            // Restore puts back the value as read, 121, and OK commits it, so the edit mark
            // clears.
            Call(dialog, "btnRestore_Click");
            Call(dialog, "btnOK_Click");
            Assert.Equal(121, m.SAD);
            Assert.False(s.IsMeasurementEdited(m));
        }

        [Fact]
        public void CorrectionsShiftByTheDifferenceAndKeepEdits()
        {
            var s = Session(2);
            s.FindMeasurement(2).SAD = 150;
            // A correction is subtracted: 120 - 5 = 115, 80 - (-3) = 83, and the edited 150
            // becomes 145.
            s.SadCorrection = 5;
            s.DadCorrection = -3;
            Assert.Equal(115, s.FindMeasurement(1).SAD);
            Assert.Equal(83, s.FindMeasurement(1).DAD);
            Assert.Equal(145, s.FindMeasurement(2).SAD);
            // A new correction shifts values by its difference from the old one: going from 5 to 2
            // adds 3, giving 118 and 148, and the edit of measurement 2 survives.
            s.SadCorrection = 2;
            Assert.Equal(118, s.FindMeasurement(1).SAD);
            Assert.Equal(148, s.FindMeasurement(2).SAD);
            Assert.False(s.IsMeasurementEdited(s.FindMeasurement(1)));
            Assert.True(s.IsMeasurementEdited(s.FindMeasurement(2)));
            // Originals stay as read.
            Assert.Equal(121, s.GetOriginalMeasurement(2).SAD);
            Assert.Equal(80, s.GetOriginalMeasurement(1).DAD);
        }

        [Fact]
        public void OriginalsAreTheSessionsOwnCopies()
        {
            var list = new List<Measurement> { new Measurement { Number = 1, DateTime = Start, SAD = 120, DAD = 80, SrAD = 93, Pulse = 70 } };
            var s = new MonitoringSession(list, false, 7, 22);
            // Changing the caller's list after construction leaves the session untouched.
            list[0].SAD = 200;
            Assert.Equal(120, s.FindMeasurement(1).SAD);
            var m = s.FindMeasurement(1);
            m.Pulse = 90;
            Assert.True(s.IsMeasurementEdited(m));
            Assert.Equal(70, s.GetOriginalMeasurement(1).Pulse);
            // Edited status compares against the original, so setting the value back clears it.
            m.Pulse = 70;
            Assert.False(s.IsMeasurementEdited(m));
        }

        [Fact]
        public void DropLimitsRejectAndBringBack()
        {
            var s = Session(3);
            s.FindMeasurement(3).Error = MeasureError.UserDeleted;
            // The maximum is inclusive: SAD 120 stays, 121 is rejected, and the user deletion of
            // measurement 3 is not overwritten.
            s.DropSADMax = 120;
            Assert.Equal(new[] { 1 }, Enabled(s));
            Assert.Equal(MeasureError.OutOfDropLimits, s.FindMeasurement(2).Error);
            Assert.Equal(MeasureError.UserDeleted, s.FindMeasurement(3).Error);
            // An edit into the limits brings a measurement back, a correction too.
            s.FindMeasurement(2).SAD = 119;
            Assert.Equal(new[] { 1, 2 }, Enabled(s));
            s.FindMeasurement(2).SAD = 130;
            // 130 - 10 = 120 lies within the maximum again.
            s.SadCorrection = 10;
            Assert.Equal(new[] { 1, 2 }, Enabled(s));
            s.SadCorrection = 0;
            s.DropSADMax = 255;
            Assert.Equal(new[] { 1, 2 }, Enabled(s));
            // A restored measurement outside the limits is rejected by them.
            s.DropDADMin = 90;
            s.FindMeasurement(3).Error = MeasureError.None;
            Assert.Equal(MeasureError.OutOfDropLimits, s.FindMeasurement(3).Error);
            Assert.Empty(Enabled(s));
            // With nothing enabled there is no active measurement.
            Assert.Null(s.ActiveMeasurement);
        }

        [Fact]
        public void DaysAreTwentyFourHourPeriodsSplitIntoDayAndNight()
        {
            // 10:00 .. 15:00 next day, every hour.
            var s = Session(30);
            List<Day> days = s.Days;
            Assert.Equal(2, days.Count);
            Assert.Equal(Start.AddDays(1), days[0].EndDate);
            Assert.Equal(new DateTime(2026, 12, 12, 7, 0, 0), days[0].DayTimeStart);
            Assert.Equal(new DateTime(2026, 12, 12, 22, 0, 0), days[0].DayTimeEnd);
            // Days hands out the same Day objects on each call.
            Assert.Same(days[1], s.Days[1]);

            // Day 1: 10..21 and 07..09 are day (15), 22..06 night (9).
            Assert.Equal(15, s.GetMeasures(days[0], DayTime.Day).Count);
            Assert.Equal(9, s.GetMeasures(days[0], DayTime.Night).Count);
            Assert.Equal(24, s.GetMeasures(days[0], DayTime.Round).Count);
            Assert.Equal(6, s.GetMeasures(days[1], DayTime.Day).Count);
            Assert.Equal(9, s.GetMeasures(null, DayTime.Night).Count);
            Assert.True(days[0].IsDay(Start.AddHours(11).AddMinutes(59)));
            // The end of daytime is exclusive: 21:59 is day, 22:00 is not.
            Assert.False(days[0].IsDay(Start.AddHours(12)));

            // Measurement 26 lies 25 h after Start, at 11:00 the next day, inside the second day,
            // which begins 24 h after Start.
            s.ActiveMeasurement = s.FindMeasurement(26);
            Assert.Same(days[1], s.ActiveDay);
        }

        [Fact]
        public void ChangedIsRaisedOncePerSuspendReleasePair()
        {
            var s = Session(3);
            int changed = 0;
            s.Changed += x => changed++;

            Measurement m = s.FindMeasurement(2);
            // While the measurement is suspended its changes raise nothing; release raises Changed
            // once for all of them.
            m.SuspendUpdate();
            m.SAD = 100; m.DAD = 60; m.Note = "x";
            Assert.Equal(0, changed);
            m.ReleaseUpdate();
            Assert.Equal(1, changed);

            // Suspending the session likewise folds corrections, limits, an error change and the
            // conclusion into one Changed.
            s.SuspendUpdate();
            s.SadCorrection = 3;
            s.DropDADMax = 70;
            s.FindMeasurement(1).Error = MeasureError.UserDeleted;
            s.Conclusion = "норма";
            s.ReleaseUpdate();
            Assert.Equal(2, changed);

            // Without suspension each change raises Changed at once.
            s.FindMeasurement(3).Pulse = 71;
            Assert.Equal(3, changed);
        }

        [Fact]
        public void RptImportRollsPastMidnight()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                string path = Path.Combine(dir, "ivanov");
                // The first line holds the start and the day bounds, each later line time, SAD,
                // DAD, pulse and error; the blank line is skipped without using up a number.
                File.WriteAllText(path + ".rpt", "12.12.2026 22:30 7 22\n23:45 121 80 70 0\n\n00:15 110 70 65 0\n07:30 0 0 0 81\n");
                // FromRPT takes the path without its extension and reads path + ".rpt".
                MonitoringSession s = MonitoringSession.FromRPT(path);
                Assert.Equal(new DateTime(2026, 12, 12, 22, 30, 0), s.DateTime);
                Assert.Equal(new[] { 1, 2, 3 }, s.Measurements.Select(m => m.Number).ToArray());
                // A time earlier than the one before rolls over to the next day: 00:15 follows
                // 23:45.
                Assert.Equal(new DateTime(2026, 12, 13, 0, 15, 0), s.Measurements[1].DateTime);
                Assert.Equal(new DateTime(2026, 12, 13, 7, 30, 0), s.Measurements[2].DateTime);
                // SrAD is derived: (121 + 2 × 80) / 3 = 93.67 becomes 94.
                Assert.Equal(94, s.Measurements[0].SrAD);
                Assert.Equal((MeasureError)81, s.Measurements[2].Error);
                // Error 81 leaves measurement 3 out; the other two fall between 22:00 and 07:00,
                // hence two night readings.
                Assert.Equal(new[] { 1, 2 }, Enabled(s));
                Assert.Equal(2, s.GetMeasures(null, DayTime.Night).Count);

                File.WriteAllText(path + ".rpt", "12.12.2026 10:00 7 22\n10:15 120 80 70 0\n10:30 120 x80 70 0\n");
                var e = Assert.Throws<FormatException>(() => MonitoringSession.FromRPT(path));
                Assert.Contains("строка 3", e.Message);
                Assert.Contains("ДАД", e.Message);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
