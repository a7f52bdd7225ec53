/*
 * Holds a text string together with the font and colour to render it in, and ToString returns just
 * the text.
 */
using System.Drawing;

namespace TelnoNor.Reports
{
    public class FormattedText
    {
        string text;
        Font font;
        Color color;

        public FormattedText(string text, Font font, Color color)
        {
            this.font = font;
            this.text = text;
            this.color = color;
        }

        /// <summary>
        /// Gives empty black text, and each instance made this way gets its own new 8-point Arial
        /// Font object.
        /// </summary>
        public FormattedText()
        {
            this.color = Color.Black;
            this.text = string.Empty;
            this.font = new Font("Arial", 8, FontStyle.Regular);
        }

        public override string ToString()
        {
 	        return text;
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }
        
    }
}
