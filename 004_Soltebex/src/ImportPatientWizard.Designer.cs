namespace Soltebex
{
    partial class ImportPatientWizard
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImportPatientWizard
            // 
            this.Name = "ImportPatientWizard";
            this.Text = "Импорт данных мониторирования";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
