namespace Soltebex
{
    partial class DisabledMeasurementViewDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNumber = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblSAD = new System.Windows.Forms.Label();
            this.lblDAD = new System.Windows.Forms.Label();
            this.lblSrAD = new System.Windows.Forms.Label();
            this.lblPulse = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.lblStages = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(207, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblNumber);
            this.groupBox1.Controls.Add(this.lblTime);
            this.groupBox1.Controls.Add(this.lblSAD);
            this.groupBox1.Controls.Add(this.lblDAD);
            this.groupBox1.Controls.Add(this.lblSrAD);
            this.groupBox1.Controls.Add(this.lblPulse);
            this.groupBox1.Controls.Add(this.lblError);
            this.groupBox1.Controls.Add(this.lblStages);
            this.groupBox1.Controls.Add(this.lblNote);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 222);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(6, 16);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Text = "№: ";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(60, 16);
            this.lblTime.Name = "lblTime";
            this.lblTime.Text = "Время: ";
            // 
            // lblSAD
            // 
            this.lblSAD.AutoSize = true;
            this.lblSAD.Location = new System.Drawing.Point(6, 40);
            this.lblSAD.Name = "lblSAD";
            this.lblSAD.Text = "САД: ";
            // 
            // lblDAD
            // 
            this.lblDAD.AutoSize = true;
            this.lblDAD.Location = new System.Drawing.Point(6, 60);
            this.lblDAD.Name = "lblDAD";
            this.lblDAD.Text = "ДАД: ";
            // 
            // lblSrAD
            // 
            this.lblSrAD.AutoSize = true;
            this.lblSrAD.Location = new System.Drawing.Point(6, 80);
            this.lblSrAD.Name = "lblSrAD";
            this.lblSrAD.Text = "СрАД: ";
            // 
            // lblPulse
            // 
            this.lblPulse.AutoSize = true;
            this.lblPulse.Location = new System.Drawing.Point(6, 100);
            this.lblPulse.Name = "lblPulse";
            this.lblPulse.Text = "ЧСС: ";
            // 
            // lblError
            // 
            this.lblError.Location = new System.Drawing.Point(6, 124);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(258, 28);
            this.lblError.Text = "Код ошибки: ";
            // 
            // lblStages
            // 
            this.lblStages.AutoSize = true;
            this.lblStages.Location = new System.Drawing.Point(6, 156);
            this.lblStages.Name = "lblStages";
            this.lblStages.Text = "Стадий пульсаций: ";
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(6, 176);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(258, 40);
            this.lblNote.Text = "Примечание: ";
            // 
            // DisabledMeasurementViewDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(294, 275);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisabledMeasurementViewDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Отбракованное измерение";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblSAD;
        private System.Windows.Forms.Label lblDAD;
        private System.Windows.Forms.Label lblSrAD;
        private System.Windows.Forms.Label lblPulse;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label lblStages;
        private System.Windows.Forms.Label lblNote;
    }
}
