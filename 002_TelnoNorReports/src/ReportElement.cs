/*
 * Contract for everything a report lays out: call Reset, then call PrepareNextPart until it
 * returns null, drawing each returned part with DrawCurrentPart.
 */
namespace TelnoNor.Reports
{
    public abstract class ReportElement
    {
        #region Public methods

        public abstract PreparePartResult PrepareNextPart(System.Drawing.Graphics g, float maxWidth, float maxHeightm, float freeHeight);
        public abstract void DrawCurrentPart(System.Drawing.Graphics g, float x, float y);
        public abstract void Reset();
        #endregion
    }
}
