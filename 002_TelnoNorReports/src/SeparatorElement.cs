/*
 * Blank vertical space of fixed height, optionally filled with a colour across the width it was
 * prepared with; after Reset, it yields exactly one part.
 */
using System.Drawing;

namespace TelnoNor.Reports
{
    public class SeparatorElement : ReportElement
    {
        float height;
        float width;

        /// <summary>
        /// -1 after Reset, and the first prepare moves it to 0 and returns the part. Before any
        /// Reset it starts at 0, so the first prepare moves it to 1 and no part is given.
        /// </summary>
        int currentPart;
        Color backColor;

        public SeparatorElement(float height)
        {
            this.height = height;
            // A transparent fill leaves only empty space.
            backColor = Color.Transparent;
        }

        public SeparatorElement(float height, Color backColor)
        {
            this.height = height;
            this.backColor = backColor;
        }

        public override PreparePartResult PrepareNextPart(Graphics g, float maxWidth, float maxHeight, float freeHeight)
        {
            currentPart++;

            if (currentPart == 0)
            {
                width = maxWidth;
                return new PreparePartResult(height, false);
            }            

            return null;
        }

        public override void DrawCurrentPart(Graphics g, float x, float y)
        {
            using (SolidBrush brush = new SolidBrush(backColor))
                g.FillRectangle(brush, x, y, width, height);
        }

        public override void Reset()
        {
            currentPart = -1;
        }
    }
}
