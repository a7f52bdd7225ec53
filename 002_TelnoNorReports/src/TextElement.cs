/*
 * Lays out and draws a block of mixed-font, coloured text as a sequence of lines for the report
 * engine. The first PrepareNextPart call splits every appended run into words and delimiters,
 * packs them greedily into width-limited lines, and returns the first line's height. Each later
 * call advances to the next line, and DrawCurrentPart then renders the current line with the
 * chosen alignment. Measurement and drawing both go through one helper, so a line's width is
 * worked out the same way it is painted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelnoNor.Reports
{
    public enum Align
    {
        Left,
        Right,
        Center
    };

    public class TextElement : ReportElement
    {
        /// <summary>
        /// Built lazily by PrepareNextPart; null means the lines must be rebuilt, which Reset and
        /// both AppendText overloads force.
        /// </summary>
        List<Part> parts;
        /// <summary>
        /// Index into parts of the line last handed out; Reset sets it to -1 so the next increment
        /// lands on 0.
        /// </summary>
        int currentPart;
        /// <summary>
        /// Width given to the latest PrepareNextPart call, kept so DrawCurrentPart can align
        /// against it.
        /// </summary>
        float currentPartMaxWidth;

        List<FormattedText> items;
        Align align;

        /// <summary>
        /// Shared by every instance; the single-string constructor throws if DefaultFont is still
        /// null.
        /// </summary>
        public static Font DefaultFont;
        public static Color DefaultColor;
        public static Align DefaultAlign;

        /// <summary>
        /// The two pattern/string pairs are applied only when drawing, first pair before second,
        /// and each only when both its strings are non-empty; ToString and line breaking see the
        /// unreplaced text.
        /// </summary>
        public string ReplacePattern;
        public string ReplaceString;
        public string ReplacePattern2;
        public string ReplaceString2;

        public TextElement()
        {
            items = new List<FormattedText>();
        }

        public TextElement(string text, Font font, Color color, Align align)
        {
            items = new List<FormattedText>();
            this.align = align;
            items.Add(new FormattedText(text, font, color));
        }

        public TextElement(string text)
        {
            if (DefaultFont == null)
                throw new NullReferenceException("DefaultFont not defined");

            items = new List<FormattedText>();
            align = DefaultAlign;
            items.Add(new FormattedText(text, DefaultFont, DefaultColor));
        }

        /// <summary>
        /// Forces a full rebuild and restart from the first line on the next PrepareNextPart call.
        /// </summary>
        public override void Reset()
        {
            parts = null;
            currentPart = -1;
        }

        public override PreparePartResult PrepareNextPart(Graphics g, float maxWidth, float maxHeight, float freeHeight)
        {
            currentPartMaxWidth = maxWidth;

            // On the first call after Reset this moves -1 to 0, but the build below sets
            // currentPart to 0 explicitly anyway, so the first line is returned even without a
            // Reset.
            currentPart++;
            
            if (parts != null)
            {
                // уже подготовили список частей на одной из итераций.
                // далее подготавливаем части одну за другой
                if (currentPart < parts.Count)
                {
                    return new PreparePartResult(parts[currentPart].Size.Height, false);
                }
                else
                {
                    return null; // Все части подготовлены 
                }
            }

            // еще ничего не подготовили
            // нужно подготовить список частей
            List<FormattedText> pieces = new List<FormattedText>();

            // выбиваем слова и сохраняем в pieces
            foreach (FormattedText item in items)
            {
                string text = item.Text;
                // Collapses CRLF so a Windows line break yields one newline piece rather than a
                // stray carriage return inside a word.
                text = text.Replace("\r\n", "\n");
                text = text.Replace("\n", "\n");

                String[] words = SplitToWords(text);

                if (words != null)
                {
                    foreach (string word in words)
                    {
                        pieces.Add(new FormattedText(word, item.Font, item.Color));
                    }
                }
            }

            parts = new List<Part>();
            Part part = new Part();

            for (int i = 0; i < pieces.Count; i++)
            {
                FormattedText piece = pieces[i];

                // A newline closes the current line, but only a non-empty line is kept, so
                // consecutive newlines leave no blank line.
                if (piece.Text == "\n")
                {
                    if (part.Items.Count > 0)
                    {
                        parts.Add(part);
                    }

                    part = new Part();
                }
                else
                {
                    part.AddPart(piece, g);

                    SizeF sizeOfNext;

                    if (i + 1 < pieces.Count)
                        sizeOfNext = Measure(g, pieces[i + 1].Text, pieces[i + 1].Font);
                    else
                        sizeOfNext = SizeF.Empty;

                    // Breaks after the current piece if the line has already reached the width or
                    // the next piece would reach it. Example: maxWidth 100, line width 70, next
                    // word 35 gives 105 ≥ 100, so the line closes before that word. A single word
                    // wider than maxWidth still becomes a line of its own. Spaces are pieces too,
                    // so a line may end or begin with one.
                    if ((part.Size.Width >= maxWidth) || (part.Size.Width + sizeOfNext.Width >= maxWidth))
                    {
                        if (part.Items.Count != 0)
                            parts.Add(part);

                        part = new Part();
                    }
                }
            }

            if (part.Items.Count != 0)
                parts.Add(part);

            // Needed because currentPart may not have been -1 when the rebuild started, for
            // example after AppendText, which clears parts but not the index.
            currentPart = 0;

            if (parts.Count > 0)
                return new PreparePartResult(parts[0].Size.Height, false);
            else
                return null;
        }

        /// <summary>
        /// Only valid after PrepareNextPart returned non-null; it indexes parts with currentPart.
        /// </summary>
        public override void DrawCurrentPart(Graphics g, float x, float y)
        {
            Part part = parts[currentPart];

            float xoffset = 0;

            switch (align)
            {
                case Align.Left:
                    xoffset = 0;
                    break;
                case Align.Right:
                    // Example: maxWidth 100 and line width 60 give an offset of 40 for Right and
                    // 20 for Center; a line wider than maxWidth gets a negative offset.
                    xoffset = currentPartMaxWidth - part.Size.Width;
                    break;
                case Align.Center:
                    xoffset = (currentPartMaxWidth - part.Size.Width)/2;
                    break;
            }

            foreach (FormattedText piece in part.Items)
            {
                string pieceText = piece.Text;

                if (!String.IsNullOrEmpty(ReplacePattern) && !String.IsNullOrEmpty(ReplaceString))
                {
                    pieceText = pieceText.Replace(ReplacePattern, ReplaceString);
                }

                if (!String.IsNullOrEmpty(ReplacePattern2) && !String.IsNullOrEmpty(ReplaceString2))
                {
                    pieceText = pieceText.Replace(ReplacePattern2, ReplaceString2);
                }

                DrawString(g, pieceText, piece.Font, new SolidBrush(piece.Color), x + xoffset, y);
                // Advances by the width of the replaced text, whereas the line's alignment used
                // the width before replacement.
                SizeF size = Measure(g, pieceText, piece.Font);
                xoffset += size.Width;
            }
        }

        /// <summary>
        /// Joins the raw item texts with no separators and no replacements.
        /// </summary>
        public override string ToString()
        {
            string s = String.Empty;

            foreach (FormattedText item in items)
            {
                s += item.Text;
            }

            return s;
        }

        /// <summary>
        /// Measures text in the page units of g. Mono's libgdiplus ignores a millimetre page unit
        /// for text (it places and measures it in pixels), so there the text is measured in a
        /// pixel page scaled to millimetres with a world-unit font of the same size.
        /// </summary>
        internal static SizeF Measure(Graphics g, string text, Font font)
        {
            SizeF size = SizeF.Empty;
            InMillimetreWorld(g, font, delegate(Font f) { size = g.MeasureString(text, f); });
            return size;
        }

        private static void DrawString(Graphics g, string text, Font font, Brush brush, float x, float y)
        {
            InMillimetreWorld(g, font, delegate(Font f) { g.DrawString(text, f, brush, x, y); });
        }

        /// <summary>
        /// Runs the action with a font suited to g; in the scaled case the graphics state is saved
        /// and restored around it, so callers see g unchanged.
        /// </summary>
        private static void InMillimetreWorld(Graphics g, Font font, Action<Font> action)
        {
            if (g.PageUnit != GraphicsUnit.Millimeter || Type.GetType("Mono.Runtime") == null)
            {
                action(font);
                return;
            }
            GraphicsState state = g.Save();
            // Pixels per millimetre. Example: DpiX 96 and PageScale 1 give about 3.78, so one
            // world unit draws as one millimetre.
            float scale = g.DpiX / 25.4f * g.PageScale;
            g.PageUnit = GraphicsUnit.Pixel;
            g.PageScale = 1;
            g.ScaleTransform(scale, scale, MatrixOrder.Append);
            // Converts the point size to millimetres, for example 12 pt becomes 12 × 25.4 / 72 ≈
            // 4.23 world units, so measured sizes come back in millimetres.
            using (Font worldFont = new Font(font.FontFamily, font.SizeInPoints * 25.4f / 72f, font.Style, GraphicsUnit.World))
                action(worldFont);
            g.Restore(state);
        }

        #region items processing

        private ReadOnlyCollection<FormattedText> Items
        {
            get
            {
                return items.AsReadOnly();
            }
        }

        public void AppendText(FormattedText text)
        {
            if (text == null)
                throw new NullReferenceException("text");

            items.Add(text);
            parts = null;
        }

        public void AppendText(string text, Font font, Color color)
        {
            if (text == null)
                throw new NullReferenceException("text");
            
            if (font == null)
                throw new NullReferenceException("font");

            items.Add(new FormattedText(text, font, color));
            parts = null;
        }

        /// <summary>
        /// Returns null for null or empty input. Otherwise each space, tab and newline becomes its
        /// own one-character entry between the words. For example, "ab  c\n" gives "ab", " ", " ",
        /// "c", "\n".
        /// </summary>
        private string[] SplitToWords(string str)
        {
            if (String.IsNullOrEmpty(str))
                return null;

            char[] delimiters = new char[] { ' ', '\t', '\n' };

            List<String> list = new List<string>();

            int start = 0;
            string s;

            for (int i = 0; i < str.Length; i++)
            {
                if (Array.IndexOf(delimiters, str[i]) != -1)
                {
                    s = str.Substring(start, i - start);

                    if (s != "")
                        list.Add(s);
                    
                    list.Add(str[i].ToString());
                    start = i + 1;
                }
            }

            s = str.Substring(start, str.Length - start);

            if (s != "")
                list.Add(s);

            return list.ToArray();
        }

        public Align Align
        {
            set
            {
                this.align = value;
            }
            get
            {
                return align;
            }
        }

        /// <summary>
        /// One output line: its pieces in order, plus a size whose width is their total and whose
        /// height is the tallest piece.
        /// </summary>
        private class Part
        {
            public List<FormattedText> Items;
            public SizeF Size;

            public Part()
            {
                Items = new List<FormattedText>();
            }

            /// <summary>
            /// Measures every piece again on each add, so Size always reflects the whole list.
            /// Example: pieces 30×10 and 20×14 give 50×14.
            /// </summary>
            public void AddPart(FormattedText text, Graphics g)
            {
                Items.Add(text);

                SizeF newSize = SizeF.Empty;

                foreach (FormattedText item in Items)
                {
                    SizeF itemSize = Measure(g, item.Text, item.Font);

                    float newHeight = newSize.Height;

                    if (itemSize.Height > newHeight)
                        newHeight = itemSize.Height;

                    newSize = new SizeF(newSize.Width + itemSize.Width, newHeight);
                }

                Size = newSize;
            }
        }
        #endregion
    }

}
