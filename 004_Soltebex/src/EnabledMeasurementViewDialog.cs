/*
 * Modal form that shows one measurement's four numeric readings and its note, lets the user edit
 * them, and writes them back into the same Measurement object only when OK is pressed. The
 * constructor copies the values into the controls and then calls ShowOriginalValues. That method
 * asks the session for the original and current records with the same Number and shows the
 * original readings beside the inputs. Restore reloads the original readings into the inputs only.
 * Cancel closes the form without touching the measurement.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Soltebex
{
    /// <summary>
    /// Диалог для просмотра и редактирования измерения, которое попадает в расчёт
    /// </summary>
    public class EnabledMeasurementViewDialog : Form
    {
        /// <summary>
        /// Конструктор диалога
        /// </summary>
        /// <param name="session">Сеанс измерений, к которому принадлежит измерение</param>
        /// <param name="measurement">Измерение, которое нужно просмотреть либо отредактировать</param>
        public EnabledMeasurementViewDialog(MonitoringSession session,Measurement measurement)
        {
            // InitializeComponent must run first: the designer text of lblNumber and lblTime is
            // the prefix that the next lines append to with +=.
            InitializeComponent();
            this.session = session;
            this.measurement = measurement;
            lblNumber.Text += measurement.Number.ToString();
            lblTime.Text += measurement.DateTime.ToString("dd.MM.yyyy HH.mm");
            // The numeric inputs accept 0 to 255, so a stored value outside that range makes these
            // assignments throw.
            numSAD.Value = measurement.SAD;
            numDAD.Value = measurement.DAD;
            numSrAD.Value = measurement.SrAD;
            numPulse.Value = measurement.Pulse;
            txtNote.Text = measurement.Note;

            ShowOriginalValues();
        }

        /// <summary>
        /// Измерение, которое редактируется в диалоге
        /// </summary>
        public Measurement Measurement { get { return measurement; } }
        /// <summary>
        /// Освобождение занятых ресурсов
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором Windows Forms

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.lblSAD = new System.Windows.Forms.Label();
            this.lblDAD = new System.Windows.Forms.Label();
            this.lblSrAD = new System.Windows.Forms.Label();
            this.lblPulse = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblNumber = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.numSAD = new System.Windows.Forms.NumericUpDown();
            this.numSrAD = new System.Windows.Forms.NumericUpDown();
            this.numDAD = new System.Windows.Forms.NumericUpDown();
            this.numPulse = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblOriginalPulse = new System.Windows.Forms.Label();
            this.lblOriginalDAD = new System.Windows.Forms.Label();
            this.lblOriginalSrAD = new System.Windows.Forms.Label();
            this.lblOriginalSAD = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numSAD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSrAD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDAD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPulse)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(130, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblSAD
            // 
            this.lblSAD.AutoSize = true;
            this.lblSAD.Location = new System.Drawing.Point(7, 43);
            this.lblSAD.Name = "lblSAD";
            this.lblSAD.Size = new System.Drawing.Size(36, 13);
            this.lblSAD.TabIndex = 1;
            this.lblSAD.Text = "САД: ";
            // 
            // lblDAD
            // 
            this.lblDAD.AutoSize = true;
            this.lblDAD.Location = new System.Drawing.Point(5, 95);
            this.lblDAD.Name = "lblDAD";
            this.lblDAD.Size = new System.Drawing.Size(38, 13);
            this.lblDAD.TabIndex = 2;
            this.lblDAD.Text = "ДАД: ";
            // 
            // lblSrAD
            // 
            this.lblSrAD.AutoSize = true;
            this.lblSrAD.Location = new System.Drawing.Point(6, 69);
            this.lblSrAD.Name = "lblSrAD";
            this.lblSrAD.Size = new System.Drawing.Size(42, 13);
            this.lblSrAD.TabIndex = 3;
            this.lblSrAD.Text = "СрАД: ";
            // 
            // lblPulse
            // 
            this.lblPulse.AutoSize = true;
            this.lblPulse.Location = new System.Drawing.Point(7, 121);
            this.lblPulse.Name = "lblPulse";
            this.lblPulse.Size = new System.Drawing.Size(35, 13);
            this.lblPulse.TabIndex = 4;
            this.lblPulse.Text = "ЧСС: ";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(7, 142);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(73, 13);
            this.lblNote.TabIndex = 6;
            this.lblNote.Text = "Примечание:";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(10, 158);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.Size = new System.Drawing.Size(251, 87);
            this.txtNote.TabIndex = 7;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(6, 16);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(21, 13);
            this.lblNumber.TabIndex = 8;
            this.lblNumber.Text = "№:";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(51, 16);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(46, 13);
            this.lblTime.TabIndex = 9;
            this.lblTime.Text = "Время: ";
            // 
            // numSAD
            // 
            this.numSAD.Location = new System.Drawing.Point(54, 41);
            this.numSAD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numSAD.Name = "numSAD";
            this.numSAD.Size = new System.Drawing.Size(64, 20);
            this.numSAD.TabIndex = 11;
            this.numSAD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numSrAD
            // 
            this.numSrAD.Location = new System.Drawing.Point(54, 67);
            this.numSrAD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numSrAD.Name = "numSrAD";
            this.numSrAD.Size = new System.Drawing.Size(64, 20);
            this.numSrAD.TabIndex = 12;
            this.numSrAD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numDAD
            // 
            this.numDAD.Location = new System.Drawing.Point(54, 93);
            this.numDAD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numDAD.Name = "numDAD";
            this.numDAD.Size = new System.Drawing.Size(64, 20);
            this.numDAD.TabIndex = 13;
            this.numDAD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numPulse
            // 
            this.numPulse.Location = new System.Drawing.Point(54, 119);
            this.numPulse.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numPulse.Name = "numPulse";
            this.numPulse.Size = new System.Drawing.Size(64, 20);
            this.numPulse.TabIndex = 14;
            this.numPulse.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblOriginalPulse);
            this.groupBox1.Controls.Add(this.lblOriginalDAD);
            this.groupBox1.Controls.Add(this.lblOriginalSrAD);
            this.groupBox1.Controls.Add(this.lblOriginalSAD);
            this.groupBox1.Controls.Add(this.lblNumber);
            this.groupBox1.Controls.Add(this.numPulse);
            this.groupBox1.Controls.Add(this.lblSAD);
            this.groupBox1.Controls.Add(this.numDAD);
            this.groupBox1.Controls.Add(this.lblDAD);
            this.groupBox1.Controls.Add(this.numSrAD);
            this.groupBox1.Controls.Add(this.lblSrAD);
            this.groupBox1.Controls.Add(this.numSAD);
            this.groupBox1.Controls.Add(this.lblPulse);
            this.groupBox1.Controls.Add(this.lblNote);
            this.groupBox1.Controls.Add(this.lblTime);
            this.groupBox1.Controls.Add(this.txtNote);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 254);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            // 
            // lblOriginalPulse
            // 
            this.lblOriginalPulse.AutoSize = true;
            this.lblOriginalPulse.Location = new System.Drawing.Point(124, 121);
            this.lblOriginalPulse.Name = "lblOriginalPulse";
            this.lblOriginalPulse.Size = new System.Drawing.Size(35, 13);
            this.lblOriginalPulse.TabIndex = 18;
            this.lblOriginalPulse.Text = "label1";
            // 
            // lblOriginalDAD
            // 
            this.lblOriginalDAD.AutoSize = true;
            this.lblOriginalDAD.Location = new System.Drawing.Point(124, 95);
            this.lblOriginalDAD.Name = "lblOriginalDAD";
            this.lblOriginalDAD.Size = new System.Drawing.Size(35, 13);
            this.lblOriginalDAD.TabIndex = 17;
            this.lblOriginalDAD.Text = "label1";
            // 
            // lblOriginalSrAD
            // 
            this.lblOriginalSrAD.AutoSize = true;
            this.lblOriginalSrAD.Location = new System.Drawing.Point(124, 69);
            this.lblOriginalSrAD.Name = "lblOriginalSrAD";
            this.lblOriginalSrAD.Size = new System.Drawing.Size(35, 13);
            this.lblOriginalSrAD.TabIndex = 16;
            this.lblOriginalSrAD.Text = "label1";
            // 
            // lblOriginalSAD
            // 
            this.lblOriginalSAD.AutoSize = true;
            this.lblOriginalSAD.Location = new System.Drawing.Point(124, 43);
            this.lblOriginalSAD.Name = "lblOriginalSAD";
            this.lblOriginalSAD.Size = new System.Drawing.Size(35, 13);
            this.lblOriginalSAD.TabIndex = 15;
            this.lblOriginalSAD.Text = "label1";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(207, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(12, 272);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(112, 23);
            this.btnRestore.TabIndex = 17;
            this.btnRestore.Text = "Восстановить";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // EnabledMeasurementViewDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 308);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnabledMeasurementViewDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Редактирование измерения";
            ((System.ComponentModel.ISupportInitialize)(this.numSAD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSrAD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDAD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPulse)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;

        private Button btnOK;
        private Label lblSAD;
        private Label lblDAD;
        private Label lblSrAD;
        private Label lblPulse;

        private Label lblNote;
        private TextBox txtNote;

        private Label lblNumber;
        private Label lblTime;

        private NumericUpDown numSAD;
        private NumericUpDown numSrAD;
        private NumericUpDown numDAD;
        private NumericUpDown numPulse;
        private GroupBox groupBox1;
        private Button btnCancel;
        private Label lblOriginalSAD;
        private Label lblOriginalPulse;
        private Label lblOriginalDAD;
        private Label lblOriginalSrAD;
        private Button btnRestore;

        /// <summary>
        /// The caller's object, edited in place by btnOK_Click and exposed through the Measurement
        /// property.
        /// </summary>
        private Measurement measurement;
        private MonitoringSession session;
        /// <summary>
        /// Обработчик нажатия кнопки OK
        /// Сохраняет значения, созданные пользователем
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // All five writes sit between SuspendUpdate and ReleaseUpdate, so ReleaseUpdate has to
            // stay after the last assignment.
            measurement.SuspendUpdate();
            // The byte casts cannot overflow because each input's range is 0 to 255.
            measurement.SAD = (byte) numSAD.Value;
            measurement.SrAD = (byte) numSrAD.Value;
            measurement.DAD = (byte) numDAD.Value;
            measurement.Pulse = (byte) numPulse.Value;
            measurement.Note = txtNote.Text;
            measurement.ReleaseUpdate();

            // btnOK's designer DialogResult is Cancel, so OK has to be set here, or the caller
            // would see Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // Only the four numeric inputs are reset; the note keeps its edited text, and nothing
            // reaches the measurement until OK.
            Measurement original = session.GetOriginalMeasurement(measurement.Number);
            numSAD.Value = original.SAD;
            numSrAD.Value = original.SrAD;
            numDAD.Value = original.DAD;
            numPulse.Value = original.Pulse;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Because btnCancel's DialogResult is Cancel, the caller gets Cancel and the
            // measurement keeps its earlier values.
            Close();
        }

        private void ShowOriginalValues()
        {
            Measurement original = session.GetOriginalMeasurement(measurement.Number);
            // The current record is read from the session, not from the inputs. The colours
            // therefore reflect the stored state and are set once, in the constructor, and not
            // again after Restore.
            Measurement current = session.FindMeasurement(measurement.Number);
            lblOriginalSAD.Text = "(" + original.SAD + ")";
            lblOriginalSrAD.Text = "(" + original.SrAD + ")";
            lblOriginalDAD.Text = "(" + original.DAD + ")";
            lblOriginalPulse.Text = "(" + original.Pulse + ")";

            // Only SAD subtracts the session's SadCorrection before comparing. With original 130,
            // correction 5 and current 125, 130 - 5 equals 125, so the label stays ControlText.
            if (original.SAD - session.SadCorrection != current.SAD) lblOriginalSAD.ForeColor = Color.Red;
            else lblOriginalSAD.ForeColor = SystemColors.ControlText;

            if (original.DAD != current.DAD) lblOriginalDAD.ForeColor = Color.Red;
            else lblOriginalDAD.ForeColor = SystemColors.ControlText;

            if (original.SrAD != current.SrAD) lblOriginalSrAD.ForeColor = Color.Red;
            else lblOriginalSrAD.ForeColor = SystemColors.ControlText;

            if (original.Pulse != current.Pulse) lblOriginalPulse.ForeColor = Color.Red;
            else lblOriginalPulse.ForeColor = SystemColors.ControlText;
        }
    }
}
