/*
 * Describes a table column: its width, header background colour, optional header content and an
 * optional key for finding the column by name. The constructors that take text build a centred
 * TextElement with TextElement's default font and colour.
 */
using System.Drawing;

namespace TelnoNor.Reports
{
    public class ReportTableColumn
    {
        /// <summary>
        /// Read by the constructors that take no colour; until assigned, it holds the default Color
        /// value.
        /// </summary>
        public static Color DefaultBackColor;

        ReportElement content = null;
        
        Color backColor;
        
        float width;
        

        /// <summary>
        /// Set through ColumnList.MergeColumns; true means this column's header spans into the next
        /// column.
        /// </summary>
        bool merged;

        /// <summary>
        /// May stay null; ColumnList treats a null or empty key as no key, so several keyless
        /// columns can coexist.
        /// </summary>
        string key;

        #region Public Properites

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public ReportElement Content
        {
            get { return content; }
            set { content = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        /// <summary>
        /// Width in the graphics page unit, which is millimetres when drawn by Report; a merged
        /// span adds up the widths of its columns.
        /// </summary>
        public float Width
        {
            get { return width; }
            set { width = value; }
        }

        #region Internal properties
        internal bool Merged
        {
            get { return merged; }
            set { merged = value;}
        }



        #endregion
        
        #endregion

        #region Constructors

        public ReportTableColumn(float width)
        {
            this.width = width;
            this.backColor = DefaultBackColor;
        }

        public ReportTableColumn(float width, ReportElement content, Color backColor)
        {
            this.content = content;
            this.width = width;
            this.backColor = backColor;
        }

        public ReportTableColumn(float width, ReportElement content, Color backColor, string key)
        {
            this.content = content;
            this.width = width;
            this.backColor = backColor;
            this.key = key;
        }
        
        public ReportTableColumn(float width, string text)
        {
            this.width = width;
            this.backColor = DefaultBackColor;
            this.content = new TextElement(text, TextElement.DefaultFont, TextElement.DefaultColor, Align.Center);
        }

        public ReportTableColumn(float width, string text, string key)
        {
            this.width = width;
            this.backColor = DefaultBackColor;
            this.content = new TextElement(text, TextElement.DefaultFont, TextElement.DefaultColor, Align.Center);
            
            this.key = key;
        }

        #endregion
    }
}
