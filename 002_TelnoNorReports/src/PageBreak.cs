/*
 * Forces a new page. After Reset, its first prepare yields a zero-height part flagged as a page
 * break, which Report treats as not fitting; later calls return null, and before any Reset it
 * yields nothing.
 */
using System.Drawing;

namespace TelnoNor.Reports
{
    public class PageBreak : ReportElement
    {
        bool first;

        public PageBreak()
        { }

        public override PreparePartResult PrepareNextPart(Graphics g, float maxWidth, float maxHeight, float freeHeight)
        {
            if (first)
            {
                first = false;
                return new PreparePartResult(0, true);
            }
            else
            {
                return null;
            }
        }

        public override void DrawCurrentPart(Graphics g, float x, float y)
        { }

        public override void Reset()
        {
            first = true;
        }
    }
}
