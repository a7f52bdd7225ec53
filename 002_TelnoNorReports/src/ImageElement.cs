/*
 * Places a single image as a one-part report element, sized from the graphics DPI and the space
 * available, and centred horizontally in the width it was given.
 */
using System.Drawing;

namespace TelnoNor.Reports
{
    public class ImageElement : ReportElement
    {
        /// <summary>
        /// Set only by Reset, so until then the element yields no part.
        /// </summary>
        bool first;
        float w = 0f;
        float h = 0f;
        float maxWidth;

        Image image;

        public bool Portrait = false;

        #region Public properties

        public Image Image
        {
            get { return image; }
            set { image = value; }
        } 

        #endregion

        public ImageElement(Image image)
        {
            this.image = image;
        }

        #region Implemented RepotElement methods

        public override PreparePartResult PrepareNextPart(Graphics g, float maxWidth, float maxHeight, float freeHeight)
        {
            if (image == null)
            {
                return null;
            }

            // Stored so that DrawCurrentPart can centre the image within the same width.
            this.maxWidth = maxWidth;

            if (first)
            {
                // DPI divided by 25.4 gives dots per millimetre; for example, an image 600 pixels
                // wide at 96 DPI comes to 600 / (96 / 25.4) ≈ 158.75 mm.
                float xdpmm = g.DpiX / 25.4f;
                float ydpmm = g.DpiY / 25.4f;

                float imgwidthmm = image.Width / xdpmm;
                float imgheightmm = image.Height / ydpmm;

                float ratio = imgwidthmm / imgheightmm;
                
                // In portrait mode the width is the full maxWidth and the height follows the
                // ratio.
                if (Portrait)
                {
                    float height = maxWidth;
                    w = height;
                    h = maxWidth / ratio;
                }
                else
                {
                    // Otherwise the image fills the remaining free height and the width follows
                    // the ratio; an image that would come out wider than maxWidth is fitted to it.
                    float height =freeHeight;
                    w = height * ratio;
                    h = height;
                    // Example: freeHeight 50 and ratio 2 give 100 × 50; with maxWidth 80 this
                    // becomes 80 × 40.
                    if (w > maxWidth)
                    {
                        w = maxWidth;
                        h = maxWidth / ratio;
                    }
                }

                first = false;
                return new PreparePartResult(h, false);
            }

            // The image is a single part, so every call after the first returns null until the
            // next Reset.
            first = false;
            return null;
        }

        public override void DrawCurrentPart(Graphics g, float x, float y)
        {
            // For example, maxWidth 190 and w 100 shift the image 45 to the right.
            x += (maxWidth - w) / 2f;
            g.DrawImage(image, x, y, (float)w, (float)h);
        }

        public override void Reset()
        {
            first = true;
        } 
        #endregion
    }
}
