namespace Soltebex.Controls
{
	partial class ReportViewer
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
			this.cmbReportType = new System.Windows.Forms.ComboBox();
			this.panelView = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// cmbReportType
			// 
			this.cmbReportType.Dock = System.Windows.Forms.DockStyle.Top;
			this.cmbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbReportType.FormattingEnabled = true;
			this.cmbReportType.Items.AddRange(new object[] {
			"Таблица средних, максимальных и минимальных величин",
			"Индексы нагрузки повышенным давлением",
			"Индексы нагрузки пониженным давлением",
			"Показатели утренней динамики АД",
			"Степень Ночного Снижения АД"});
			this.cmbReportType.Location = new System.Drawing.Point(0, 0);
			this.cmbReportType.Name = "cmbReportType";
			this.cmbReportType.Size = new System.Drawing.Size(430, 21);
			this.cmbReportType.TabIndex = 0;
			this.cmbReportType.SelectedIndexChanged += new System.EventHandler(this.cmbReportType_SelectedIndexChanged);
			// 
			// panelView
			// 
			this.panelView.BackColor = System.Drawing.Color.White;
			this.panelView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelView.Location = new System.Drawing.Point(0, 21);
			this.panelView.Name = "panelView";
			this.panelView.Size = new System.Drawing.Size(430, 228);
			this.panelView.TabIndex = 1;
			this.panelView.Paint += new System.Windows.Forms.PaintEventHandler(this.panelView_Paint);
			// 
			// ReportViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelView);
			this.Controls.Add(this.cmbReportType);
			this.DoubleBuffered = true;
			this.Name = "ReportViewer";
			this.Size = new System.Drawing.Size(430, 249);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ComboBox cmbReportType;
		private System.Windows.Forms.Panel panelView;
	}
}
