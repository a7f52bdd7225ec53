namespace Soltebex
{
    partial class MainForm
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
            this.tlbMain = new System.Windows.Forms.ToolStrip();
            this.tlbImport = new System.Windows.Forms.ToolStripButton();
            this.tlbReadDevice = new System.Windows.Forms.ToolStripButton();
            this.tlbSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tlbPrint = new System.Windows.Forms.ToolStripButton();
            this.tlbConclusion = new System.Windows.Forms.ToolStripButton();
            this.tlbSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lblDay = new System.Windows.Forms.ToolStripLabel();
            this.cmbDay = new System.Windows.Forms.ToolStripComboBox();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.prgRead = new System.Windows.Forms.ToolStripProgressBar();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpMeasurements = new System.Windows.Forms.TabPage();
            this.splitMeasurements = new System.Windows.Forms.SplitContainer();
            this.enabledMeasurementListViewer = new Soltebex.Controls.EnabledMeasurementListViewer();
            this.splitGraphs = new System.Windows.Forms.SplitContainer();
            this.pulsationsGraph = new Soltebex.PulsationsGraph();
            this.bellGraph = new Soltebex.BellGraph();
            this.tpDisabled = new System.Windows.Forms.TabPage();
            this.disabledMeasurementListViewer = new Soltebex.Controls.DisabledMeasurementListViewer();
            this.tpCorrections = new System.Windows.Forms.TabPage();
            this.correctionEditor = new Soltebex.Controls.CorrectionEditor();
            this.tpReport = new System.Windows.Forms.TabPage();
            this.reportViewer = new Soltebex.Controls.ReportViewer();
            this.tpCosinor = new System.Windows.Forms.TabPage();
            this.cosinorGraph = new Soltebex.CosinorGraph();
            this.tlbMain.SuspendLayout();
            this.statusMain.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tpMeasurements.SuspendLayout();
            this.splitMeasurements.Panel1.SuspendLayout();
            this.splitMeasurements.Panel2.SuspendLayout();
            this.splitMeasurements.SuspendLayout();
            this.splitGraphs.Panel1.SuspendLayout();
            this.splitGraphs.Panel2.SuspendLayout();
            this.splitGraphs.SuspendLayout();
            this.tpDisabled.SuspendLayout();
            this.tpCorrections.SuspendLayout();
            this.tpReport.SuspendLayout();
            this.tpCosinor.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlbMain
            // 
            this.tlbMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbImport,
            this.tlbReadDevice,
            this.tlbSeparator1,
            this.tlbPrint,
            this.tlbConclusion,
            this.tlbSeparator2,
            this.lblDay,
            this.cmbDay});
            this.tlbMain.Location = new System.Drawing.Point(0, 0);
            this.tlbMain.Name = "tlbMain";
            this.tlbMain.Size = new System.Drawing.Size(884, 25);
            this.tlbMain.TabIndex = 0;
            // 
            // tlbImport
            // 
            this.tlbImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlbImport.Name = "tlbImport";
            this.tlbImport.Text = "Импорт RPT";
            this.tlbImport.Click += new System.EventHandler(this.tlbImport_Click);
            // 
            // tlbReadDevice
            // 
            this.tlbReadDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlbReadDevice.Name = "tlbReadDevice";
            this.tlbReadDevice.Text = "Считать монитор";
            this.tlbReadDevice.Click += new System.EventHandler(this.tlbReadDevice_Click);
            // 
            // tlbSeparator1
            // 
            this.tlbSeparator1.Name = "tlbSeparator1";
            // 
            // tlbPrint
            // 
            this.tlbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlbPrint.Name = "tlbPrint";
            this.tlbPrint.Text = "Печать отчёта";
            this.tlbPrint.Click += new System.EventHandler(this.tlbPrint_Click);
            // 
            // tlbConclusion
            // 
            this.tlbConclusion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlbConclusion.Name = "tlbConclusion";
            this.tlbConclusion.Text = "Заключение";
            this.tlbConclusion.Click += new System.EventHandler(this.tlbConclusion_Click);
            // 
            // tlbSeparator2
            // 
            this.tlbSeparator2.Name = "tlbSeparator2";
            // 
            // lblDay
            // 
            this.lblDay.Name = "lblDay";
            this.lblDay.Text = "Сутки:";
            // 
            // cmbDay
            // 
            this.cmbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDay.Name = "cmbDay";
            this.cmbDay.Size = new System.Drawing.Size(180, 25);
            this.cmbDay.SelectedIndexChanged += new System.EventHandler(this.cmbDay_SelectedIndexChanged);
            // 
            // statusMain
            // 
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.prgRead});
            this.statusMain.Location = new System.Drawing.Point(0, 589);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(884, 22);
            this.statusMain.TabIndex = 2;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // prgRead
            // 
            this.prgRead.Name = "prgRead";
            this.prgRead.Size = new System.Drawing.Size(200, 16);
            this.prgRead.Visible = false;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpMeasurements);
            this.tabMain.Controls.Add(this.tpDisabled);
            this.tabMain.Controls.Add(this.tpCorrections);
            this.tabMain.Controls.Add(this.tpReport);
            this.tabMain.Controls.Add(this.tpCosinor);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 25);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(884, 564);
            this.tabMain.TabIndex = 1;
            // 
            // tpMeasurements
            // 
            this.tpMeasurements.Controls.Add(this.splitMeasurements);
            this.tpMeasurements.Name = "tpMeasurements";
            this.tpMeasurements.Size = new System.Drawing.Size(876, 538);
            this.tpMeasurements.Text = "Измерения";
            // 
            // splitMeasurements
            // 
            this.splitMeasurements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMeasurements.Name = "splitMeasurements";
            this.splitMeasurements.Size = new System.Drawing.Size(876, 538);
            this.splitMeasurements.SplitterDistance = 300;
            this.splitMeasurements.Panel1.Controls.Add(this.enabledMeasurementListViewer);
            this.splitMeasurements.Panel2.Controls.Add(this.splitGraphs);
            // 
            // enabledMeasurementListViewer
            // 
            this.enabledMeasurementListViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enabledMeasurementListViewer.Name = "enabledMeasurementListViewer";
            // 
            // splitGraphs
            // 
            this.splitGraphs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitGraphs.Name = "splitGraphs";
            this.splitGraphs.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitGraphs.Size = new System.Drawing.Size(572, 538);
            this.splitGraphs.SplitterDistance = 269;
            this.splitGraphs.Panel1.Controls.Add(this.pulsationsGraph);
            this.splitGraphs.Panel2.Controls.Add(this.bellGraph);
            // 
            // pulsationsGraph
            // 
            this.pulsationsGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pulsationsGraph.Name = "pulsationsGraph";
            // 
            // bellGraph
            // 
            this.bellGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bellGraph.Name = "bellGraph";
            // 
            // tpDisabled
            // 
            this.tpDisabled.Controls.Add(this.disabledMeasurementListViewer);
            this.tpDisabled.Name = "tpDisabled";
            this.tpDisabled.Text = "Отбракованные измерения";
            // 
            // disabledMeasurementListViewer
            // 
            this.disabledMeasurementListViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.disabledMeasurementListViewer.Name = "disabledMeasurementListViewer";
            // 
            // tpCorrections
            // 
            this.tpCorrections.Controls.Add(this.correctionEditor);
            this.tpCorrections.Name = "tpCorrections";
            this.tpCorrections.Text = "Коррекция";
            // 
            // correctionEditor
            // 
            this.correctionEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.correctionEditor.Name = "correctionEditor";
            // 
            // tpReport
            // 
            this.tpReport.Controls.Add(this.reportViewer);
            this.tpReport.Name = "tpReport";
            this.tpReport.Text = "Отчёт";
            // 
            // reportViewer
            // 
            this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer.Name = "reportViewer";
            // 
            // tpCosinor
            // 
            this.tpCosinor.Controls.Add(this.cosinorGraph);
            this.tpCosinor.Name = "tpCosinor";
            this.tpCosinor.Text = "Косинор-анализ";
            // 
            // cosinorGraph
            // 
            this.cosinorGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cosinorGraph.Name = "cosinorGraph";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 611);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.tlbMain);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tlbMain.ResumeLayout(false);
            this.tlbMain.PerformLayout();
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tpMeasurements.ResumeLayout(false);
            this.splitMeasurements.Panel1.ResumeLayout(false);
            this.splitMeasurements.Panel2.ResumeLayout(false);
            this.splitMeasurements.ResumeLayout(false);
            this.splitGraphs.Panel1.ResumeLayout(false);
            this.splitGraphs.Panel2.ResumeLayout(false);
            this.splitGraphs.ResumeLayout(false);
            this.tpDisabled.ResumeLayout(false);
            this.tpCorrections.ResumeLayout(false);
            this.tpReport.ResumeLayout(false);
            this.tpCosinor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tlbMain;
        private System.Windows.Forms.ToolStripButton tlbImport;
        private System.Windows.Forms.ToolStripButton tlbReadDevice;
        private System.Windows.Forms.ToolStripSeparator tlbSeparator1;
        private System.Windows.Forms.ToolStripButton tlbPrint;
        private System.Windows.Forms.ToolStripButton tlbConclusion;
        private System.Windows.Forms.ToolStripSeparator tlbSeparator2;
        private System.Windows.Forms.ToolStripLabel lblDay;
        internal System.Windows.Forms.ToolStripComboBox cmbDay;
        private System.Windows.Forms.StatusStrip statusMain;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripProgressBar prgRead;
        internal System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tpMeasurements;
        private System.Windows.Forms.SplitContainer splitMeasurements;
        internal Soltebex.Controls.EnabledMeasurementListViewer enabledMeasurementListViewer;
        private System.Windows.Forms.SplitContainer splitGraphs;
        internal Soltebex.PulsationsGraph pulsationsGraph;
        internal Soltebex.BellGraph bellGraph;
        private System.Windows.Forms.TabPage tpDisabled;
        internal Soltebex.Controls.DisabledMeasurementListViewer disabledMeasurementListViewer;
        private System.Windows.Forms.TabPage tpCorrections;
        internal Soltebex.Controls.CorrectionEditor correctionEditor;
        private System.Windows.Forms.TabPage tpReport;
        internal Soltebex.Controls.ReportViewer reportViewer;
        private System.Windows.Forms.TabPage tpCosinor;
        internal Soltebex.CosinorGraph cosinorGraph;
    }
}
