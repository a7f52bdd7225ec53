/*
 * Drives the program's editors and dialogs through their named child controls and checks what
 * reaches the session, the settings templates and the threshold lists. Each test builds its form
 * in code. A modal dialog is handled by registering a WhenOpen action before the click that opens
 * it. The action finds the dialog among the open forms, fills it and closes it, so the blocked
 * click can return. The last test shows its dialog without blocking and clicks its buttons
 * directly.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using Soltebex.Controls;
using Soltebex.Forms;
using Xunit;

namespace Soltebex.Tests
{
    public class CorrectionTests
    {
        // Acts on the first visible form of this thread that matches, once it opens (modal dialogs
        // block the caller; other test classes may show forms on their own threads).
        static void WhenOpen(Func<Form, bool> match, Action<Form> action)
        {
            // A Windows Forms timer ticks through the message loop of the thread that made it,
            // including the loop a modal dialog runs, so the check runs while the caller is still
            // inside Click; with no matching form it keeps ticking every 50 ms.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.InvokeRequired && f.Visible && match(f))
                    {
                        // The timer is stopped and disposed before the action runs, because the
                        // action may itself block in a nested modal loop where this timer would
                        // otherwise tick again and run the action twice.
                        timer.Stop();
                        timer.Dispose();
                        action(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls; a missing name throws IndexOutOfRangeException and a
            // control of another type throws InvalidCastException.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        static void Set(Control parent, string name, int value)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
            // Maximum, so every value a test sets must fit the control's range.
            Find<NumericUpDown>(parent, name).Value = value;
        }

        static decimal Get(Control parent, string name)
        {
            return Find<NumericUpDown>(parent, name).Value;
        }

        // Picks the last template of a select dialog opened by the given editor button.
        static void PickLastTemplate(Control editor, string button)
        {
            // Registered before the click below, which returns only after the select dialog has
            // closed.
            WhenOpen(f => f is ThresholdTemplateSelect || f is HypotensionThresholdsSelectDialog, d =>
            {
                // The last item is expected to be the test's own template, which was appended to
                // the settings lists at the start of the test.
                ListBox list = Find<ListBox>(d, "lstTemplates");
                list.SelectedIndex = list.Items.Count - 1;
                Click(d, "btnOK");
            });
            Click(editor, button);
        }

        [Fact]
        public void SaveWritesEditorIntoSessionAndUndoRestoresIt()
        {
            MonitoringSession session = new MonitoringSession(new List<Measurement>(), false, 7, 23);
            // A GUID keeps the name unique, since the templates in Env.Settings stay there for the
            // other tests.
            string name = "Шаблон " + Guid.NewGuid();
            ThresholdList thresholds = new ThresholdList();
            thresholds.Name = name;
            Env.Settings.ThresholdTemplates.Add(thresholds);
            HypotensionThresholdList hypotension = new HypotensionThresholdList();
            hypotension.Name = name;
            Env.Settings.HypotensionThresholdTemplates.Add(hypotension);

            Form host = new Form();
            CorrectionEditor editor = new CorrectionEditor();
            host.Controls.Add(editor);
            host.Show();
            editor.Session = session;
            Control before = Find<ControlMeasureEditor>(editor, "beforeControlMeasuresEditor");
            Control after = Find<ControlMeasureEditor>(editor, "afterControlMeasuresEditor");

            Set(editor, "numSADCorrection", 5);
            Set(editor, "numDADCorrection", -3);
            // Flipped relative to the session's value, so Save must change it whatever the
            // starting state.
            Find<CheckBox>(editor, "chkCompressionCorrection").Checked = !session.CompressionCorrection;
            bool compression = !session.CompressionCorrection;
            Set(editor, "numMinSAD", 70);
            Set(editor, "numMaxSAD", 240);
            Set(editor, "numMinDAD", 40);
            Set(editor, "numMaxDAD", 150);
            Set(before, "numManualSAD1", 125);
            Set(after, "numHardwareDAD3", 77);
            PickLastTemplate(editor, "btnSetThresholdsFromTemplate");
            PickLastTemplate(editor, "btnSetHypotensionFromTemplate");
            // Edits in the controls must not reach the session before Save.
            Assert.Equal(0, session.SadCorrection);

            Click(editor, "btnSave");
            Assert.Equal(5, session.SadCorrection);
            Assert.Equal(-3, session.DadCorrection);
            Assert.Equal(compression, session.CompressionCorrection);
            Assert.Equal(new[] { 70, 240, 40, 150 },
                new[] { session.DropSADMin, session.DropSADMax, session.DropDADMin, session.DropDADMax });
            // Control suffixes count from one: numManualSAD1 lands in Measurements[0] and
            // numHardwareDAD3 in Measurements[2].
            Assert.Equal(125, session.BeforeControlMeasures.Measurements[0].Manual.Sad);
            Assert.Equal(77, session.AfterControlMeasures.Measurements[2].Hardware.Dad);
            Assert.Equal(name, session.Thresholds.Name);
            Assert.Equal(name, session.HypotensionThresholds.Name);

            // Edits after Save stay out of the session, and Undo brings the saved values back.
            Set(editor, "numSADCorrection", 10);
            Set(before, "numManualSAD1", 90);
            ((ThresholdList)typeof(CorrectionEditor).GetField("thresholds", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(editor)).Name = "edited";
            Assert.Equal(125, session.BeforeControlMeasures.Measurements[0].Manual.Sad);
            Assert.Equal(name, session.Thresholds.Name);
            Click(editor, "btnUndo");
            // Undo reloads the controls from the session: 5 and 125 from Save, and 150, which was
            // never edited afterwards.
            Assert.Equal(5, Get(editor, "numSADCorrection"));
            Assert.Equal(125, Get(before, "numManualSAD1"));
            Assert.Equal(150, Get(editor, "numMaxDAD"));
            host.Close();
        }

        [Fact]
        public void NewThresholdTemplateIsAddedOnceByName()
        {
            string name = "Шаблон " + Guid.NewGuid();
            ThresholdTemplateSelect select = new ThresholdTemplateSelect();
            // Shown without blocking, so each click on btnNew below blocks in the modal loop of
            // the edit dialog.
            select.Show();
            bool refused = false, stayedOpen = false;

            // First time: the name is free and the template goes into the settings.
            WhenOpen(f => f is ThresholdsEditDialog, d =>
            {
                Find<TextBox>(d, "txtName").Text = name;
                Click(d, "btnOK");
            });
            Click(select, "btnNew");
            Assert.NotNull(Env.Settings.GetThresholdList(name));

            // Second time: the same name is refused and the dialog stays open.
            WhenOpen(f => f is ThresholdsEditDialog, d =>
            {
                Find<TextBox>(d, "txtName").Text = name;
                // Registered inside the action, before the OK click that shows the message box;
                // the box's form is picked by its type being nested in MessageBox.
                WhenOpen(f => f.GetType().DeclaringType == typeof(MessageBox), box =>
                {
                    refused = true;
                    box.Close();
                });
                Click(d, "btnOK");
                // Read after the box was closed and the OK click returned.
                stayedOpen = d.Visible;
                // Cancel closes the edit dialog so the outer click on btnNew can return.
                Click(d, "btnCancel");
            });
            Click(select, "btnNew");
            select.Close();

            // The callbacks only record flags, so the checks run here on the test's own call path.
            Assert.True(refused);
            Assert.True(stayedOpen);
            Assert.Equal(1, Env.Settings.ThresholdTemplates.FindAll(t => t.Name == name).Count);
        }

        [Fact]
        public void HypotensionEditReachesTheListOnlyOnOk()
        {
            HypotensionThresholdList list = new HypotensionThresholdList();
            // The default Max of the first threshold, expected back after Cancel.
            int max = list.Thresholds[0].Max;
            // Cancel runs first, so the list still holds the default when OK is tried.
            foreach (bool ok in new[] { false, true })
            {
                HypotensionThresholdEditDialog dialog = new HypotensionThresholdEditDialog(list, false);
                dialog.Show();
                // Every control named numSmaller is set.
                foreach (Control c in dialog.Controls.Find("numSmaller", true))
                    ((NumericUpDown)c).Value = 120;
                Click(dialog, ok ? "btnOK" : "btnCancel");
                // The dialog was opened with Show, so it is closed here explicitly.
                dialog.Close();
                Assert.Equal(ok ? 120 : max, list.Thresholds[0].Max);
            }
        }
    }
}
