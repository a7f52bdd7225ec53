namespace Soltebex
{
    partial class SelectPatientControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblPatients = new System.Windows.Forms.Label();
            this.lstPatients = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lblPatients
            // 
            this.lblPatients.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPatients.Name = "lblPatients";
            this.lblPatients.Size = new System.Drawing.Size(300, 20);
            this.lblPatients.Text = "Пациенты:";
            // 
            // lstPatients
            // 
            this.lstPatients.BackColor = System.Drawing.SystemColors.Window;
            this.lstPatients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPatients.IntegralHeight = false;
            this.lstPatients.Name = "lstPatients";
            this.lstPatients.TabIndex = 0;
            // 
            // SelectPatientControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstPatients);
            this.Controls.Add(this.lblPatients);
            this.Name = "SelectPatientControl";
            this.Size = new System.Drawing.Size(300, 200);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblPatients;
        internal System.Windows.Forms.ListBox lstPatients;
    }
}
