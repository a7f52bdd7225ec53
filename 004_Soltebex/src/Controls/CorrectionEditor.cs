/*
 * Keeps an editable copy of a monitoring session's pressure corrections, control measures, drop
 * ranges and threshold lists, and writes it back only on Save. Setting Session clones the lists
 * into the editor, loads the numeric fields and clears the changed flag. Each wired control edit,
 * and each dialog closed with OK, sets the flag. When the main tab control switches away from this
 * page with pending changes, the user is asked to save; answering No reloads the session and
 * discards the edits.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using Soltebex.Forms;

namespace Soltebex.Controls
{
    public partial class CorrectionEditor : UserControl
    {
        /// <summary>
        /// Working copy cloned from the session; the session only receives it again through Save.
        /// </summary>
        private ThresholdList thresholds;
        private HypotensionThresholdList hypotensionThresholds;
        /// <summary>
        /// Set by OnChanged and by accepted threshold dialogs, cleared by loading a session and by
        /// Save; it drives the save prompt on tab switch.
        /// </summary>
        private bool changed = false;
        private MonitoringSession session;

        public CorrectionEditor()
        {
            InitializeComponent();

            // The handler is attached only if the main form exists when this control is built;
            // otherwise no prompt appears on tab switch.
            if (Env.MainForm != null)
                Env.MainForm.tabMain.Selecting += tabMain_Selecting;
        }

        void tabMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // An exact type match: a parent of a TabPage subclass does not qualify.
            if (Parent.GetType() != typeof(TabPage))
                return;

            TabPage parent = (TabPage)Parent;

            // if we're selecting a different tab
            if (e.TabPage != parent)
            {
                // and there are unsaved changes, ask user about saving
                if (changed)
                {
                    // Either answer lets the tab switch go ahead, because e.Cancel is never set.
                    if (MessageBox.Show("Сохранить изменения?", Properties.Resources.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Save();
                    }
                    else
                    {
                        // take back changes
                        Session = session;
                        return;
                    }
                }
            }
        }

        public MonitoringSession Session
        {
            set
            {
                this.session = value;
                // On null only the field is cleared; the controls keep the previously loaded
                // values.
                if (session == null)
                    return;

                thresholds = session.Thresholds.Clone();
                hypotensionThresholds = session.HypotensionThresholds.Clone();

                beforeControlMeasuresEditor.Measures = session.BeforeControlMeasures.Clone();
                afterControlMeasuresEditor.Measures = session.AfterControlMeasures.Clone();

                // Setting Value raises ValueChanged and so OnChanged. Values outside a control's
                // range throw: corrections allow -20 to 20 and drop limits allow 0 to 255.
                numSADCorrection.Value = session.SadCorrection;
                numDADCorrection.Value = session.DadCorrection;
                chkCompressionCorrection.Checked = session.CompressionCorrection;

                numMinSAD.Value = session.DropSADMin;
                numMaxSAD.Value = session.DropSADMax;
                numMinDAD.Value = session.DropDADMin;
                numMaxDAD.Value = session.DropDADMax;

                // Needed because the assignments above fire OnChanged and would otherwise leave
                // the flag set.
                changed = false;
            }
            get
            {
                return session;
            }
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            Session = session;
            // Still needed when session is null, since the setter then returns before clearing the
            // flag.
            changed = false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {            
            Save();
        }

        public void Save()
        {
            session.SuspendUpdate();

            // The controls keep their default of zero decimal places, so the casts see whole
            // values.
            session.SadCorrection = (int)numSADCorrection.Value;
            session.DadCorrection = (int)numDADCorrection.Value;
            session.CompressionCorrection = chkCompressionCorrection.Checked;

            // Unlike the threshold lists, the measure lists are assigned without cloning.
            session.BeforeControlMeasures = beforeControlMeasuresEditor.Measures;
            session.AfterControlMeasures = afterControlMeasuresEditor.Measures;

            session.DropSADMin = (int)numMinSAD.Value;
            session.DropSADMax = (int)numMaxSAD.Value;
            session.DropDADMin = (int)numMinDAD.Value;
            session.DropDADMax = (int)numMaxDAD.Value;

            // Copies, so that later edits in the editor stay out of the session until the next Save.
            session.Thresholds = thresholds.Clone();
            session.HypotensionThresholds = hypotensionThresholds.Clone();

            session.ReleaseUpdate();
            changed = false;
        }

        private void btnSetThresholdsFromTemplate_Click(object sender, EventArgs e)
        {
            ThresholdTemplateSelect form = new ThresholdTemplateSelect();

            if (form.ShowDialog() == DialogResult.OK)
            {
                // Cloned so that later edits do not touch the template's list.
                this.thresholds = form.Value.Clone();
                this.changed = true;
            }
            form.Dispose();
        }

        private void btnEditThresholds_Click(object sender, EventArgs e)
        {
            // The dialog gets the working list itself, not a copy; only OK marks the editor as
            // changed.
            ThresholdsEditDialog form = new ThresholdsEditDialog(thresholds, false);

            if (form.ShowDialog() == DialogResult.OK)
            {
                changed = true;
            }
            form.Dispose();
        }

        void OnChanged(object sender, EventArgs args)
        {
            changed = true;
        }

        private void btnSetHypotensionFromTemplate_Click(object sender, EventArgs e)
        {
            HypotensionThresholdsSelectDialog form = new HypotensionThresholdsSelectDialog();

            if (form.ShowDialog() == DialogResult.OK)
            {
                this.hypotensionThresholds = form.Value.Clone();
                this.changed = true;
            }
            form.Dispose();
        }

        private void btnEditHypotensionThresholds_Click(object sender, EventArgs e)
        {
            HypotensionThresholdEditDialog form = new HypotensionThresholdEditDialog(hypotensionThresholds, false);

            if (form.ShowDialog() == DialogResult.OK)
            {
                changed = true;
            }
            form.Dispose();
        }

    }
}
