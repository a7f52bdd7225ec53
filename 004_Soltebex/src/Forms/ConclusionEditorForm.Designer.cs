namespace Soltebex.Forms
{
	partial class ConclusionEditorForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConclusionEditorForm));
			this.txtConclusion = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtConclusion
			// 
			this.txtConclusion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtConclusion.Location = new System.Drawing.Point(0, 0);
			this.txtConclusion.Multiline = true;
			this.txtConclusion.Name = "txtConclusion";
			this.txtConclusion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtConclusion.Size = new System.Drawing.Size(452, 276);
			this.txtConclusion.TabIndex = 0;
			// 
			// ConclusionEditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(452, 276);
			this.Controls.Add(this.txtConclusion);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ConclusionEditorForm";
			this.Text = "Заключение";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TextBox txtConclusion;
	}
}
