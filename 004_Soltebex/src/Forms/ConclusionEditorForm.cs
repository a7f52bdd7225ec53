/*
 * Loads the session's conclusion into a multiline box and writes the edited text back to the
 * session when the form closes.
 */
using System.Windows.Forms;

namespace Soltebex.Forms
{
	public partial class ConclusionEditorForm : Form
	{
		private MonitoringSession session;

		public ConclusionEditorForm(MonitoringSession session)
		{
			InitializeComponent();

			this.session = session;
			txtConclusion.Text = session.Conclusion;
			txtConclusion.SelectionStart = 0;
			txtConclusion.SelectionLength = 0;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			session.Conclusion = txtConclusion.Text;
		}
	}
}
