/*
 * One cell of a table row, holding optional content and a Merged flag; a merged cell joins the
 * cell to its right when the row computes widths and draws.
 */
namespace TelnoNor.Reports
{
    public class ReportTableCell
    {
        ReportElement content = null;

        bool merged;

        public ReportTableCell()
        {
        }

        public ReportTableCell(ReportElement content)
        {
            this.content = content;
        }

        #region Public properties

        public ReportElement Content
        {
            get { return content; }
            set { content = value; }
        } 

        #endregion

        #region Internal properties

        internal bool Merged
        {
            get { return merged; }
            set { merged = value; }
        } 

        #endregion
    }
}
