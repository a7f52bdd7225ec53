using System;
using System.Drawing;
using System.Windows.Forms;
using TelnoNor.Reports;

namespace Soltebex.Report
{
    /// <summary>
    /// Report block with the cosinor analysis of one monitoring day: the CosinorGraph view, with
    /// its 24 h and 12 h curves and its table of mesor, amplitude and acrophase, drawn into a
    /// bitmap that fills the page width.
    /// </summary>
    internal class CosinorAnalysisReportBlock : ElementsContainer
    {
        public CosinorAnalysisReportBlock(MonitoringSession session, Day day)
        {
            AddElement(new TextElement("Косинор-анализ", new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter), Color.Black, Align.Center));

            Bitmap bitmap = new Bitmap(950, 700);
            using (CosinorGraph graph = new CosinorGraph())
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                graph.Size = bitmap.Size;
                graph.SelectedDay = day;
                graph.Session = session;
                g.Clear(Color.White);
                // Mono's DrawToBitmap paints the control alone, without its children, and clips
                // to its bounds in the parent, so each child is moved to the origin, drawn into
                // a bitmap of its own and copied to its place.
                foreach (Control child in graph.Controls)
                {
                    Rectangle bounds = child.Bounds;
                    child.Dock = DockStyle.None;
                    child.Location = Point.Empty;
                    using (Bitmap part = new Bitmap(bounds.Width, bounds.Height))
                    {
                        child.DrawToBitmap(part, new Rectangle(Point.Empty, bounds.Size));
                        g.DrawImage(part, bounds.Location);
                    }
                }
                // Unsubscribes the view, or the session's Changed event would reach it disposed.
                graph.Session = null;
            }

            ImageElement image = new ImageElement(bitmap);
            // Portrait scales the bitmap to the page width; otherwise it would take the whole
            // free height of the page.
            image.Portrait = true;
            AddElement(image);
        }
    }
}
