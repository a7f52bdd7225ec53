namespace Soltebex.Controls
{
	partial class ThresholdEditor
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
			this.lblDeviation = new System.Windows.Forms.Label();
			this.lblParameter = new System.Windows.Forms.Label();
			this.numGreater = new System.Windows.Forms.NumericUpDown();
			this.lblSmaller = new System.Windows.Forms.Label();
			this.lblGreater = new System.Windows.Forms.Label();
			this.numSmaller = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numGreater)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSmaller)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDeviation
			// 
			this.lblDeviation.AutoSize = true;
			this.lblDeviation.Location = new System.Drawing.Point(26, 3);
			this.lblDeviation.Name = "lblDeviation";
			this.lblDeviation.Size = new System.Drawing.Size(50, 13);
			this.lblDeviation.TabIndex = 0;
			this.lblDeviation.Text = "deviation";
			// 
			// lblParameter
			// 
			this.lblParameter.Location = new System.Drawing.Point(259, 3);
			this.lblParameter.Name = "lblParameter";
			this.lblParameter.Size = new System.Drawing.Size(62, 13);
			this.lblParameter.TabIndex = 1;
			this.lblParameter.Text = "parameter";
			this.lblParameter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numGreater
			// 
			this.numGreater.Location = new System.Drawing.Point(184, 1);
			this.numGreater.Maximum = new decimal(new int[] {
			100000000,
			0,
			0,
			0});
			this.numGreater.Minimum = new decimal(new int[] {
			100000000,
			0,
			0,
			-2147483648});
			this.numGreater.Name = "numGreater";
			this.numGreater.Size = new System.Drawing.Size(50, 20);
			this.numGreater.TabIndex = 2;
			this.numGreater.ValueChanged += new System.EventHandler(this.numGreater_ValueChanged);
			// 
			// lblSmaller
			// 
			this.lblSmaller.AutoSize = true;
			this.lblSmaller.Location = new System.Drawing.Point(327, 3);
			this.lblSmaller.Name = "lblSmaller";
			this.lblSmaller.Size = new System.Drawing.Size(13, 13);
			this.lblSmaller.TabIndex = 3;
			this.lblSmaller.Text = "<";
			// 
			// lblGreater
			// 
			this.lblGreater.AutoSize = true;
			this.lblGreater.Location = new System.Drawing.Point(240, 3);
			this.lblGreater.Name = "lblGreater";
			this.lblGreater.Size = new System.Drawing.Size(13, 13);
			this.lblGreater.TabIndex = 4;
			this.lblGreater.Text = "<";
			// 
			// numSmaller
			// 
			this.numSmaller.Location = new System.Drawing.Point(346, 1);
			this.numSmaller.Maximum = new decimal(new int[] {
			100000000,
			0,
			0,
			0});
			this.numSmaller.Minimum = new decimal(new int[] {
			100000000,
			0,
			0,
			-2147483648});
			this.numSmaller.Name = "numSmaller";
			this.numSmaller.Size = new System.Drawing.Size(50, 20);
			this.numSmaller.TabIndex = 5;
			this.numSmaller.ValueChanged += new System.EventHandler(this.numSmaller_ValueChanged);
			// 
			// ThresholdEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.numSmaller);
			this.Controls.Add(this.lblGreater);
			this.Controls.Add(this.lblSmaller);
			this.Controls.Add(this.numGreater);
			this.Controls.Add(this.lblParameter);
			this.Controls.Add(this.lblDeviation);
			this.Name = "ThresholdEditor";
			this.Size = new System.Drawing.Size(495, 22);
			((System.ComponentModel.ISupportInitialize)(this.numGreater)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSmaller)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblDeviation;
		private System.Windows.Forms.Label lblParameter;
		private System.Windows.Forms.NumericUpDown numGreater;
		private System.Windows.Forms.Label lblSmaller;
		private System.Windows.Forms.Label lblGreater;
		private System.Windows.Forms.NumericUpDown numSmaller;
	}
}
