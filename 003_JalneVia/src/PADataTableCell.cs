/*
 * Holds one grid cell's value together with the parser that converts it to and from editor text,
 * its alignment, a read-only flag and a merge flag. The one-argument constructor makes a read-only
 * cell with no parser, which the table never opens for editing. The two-argument constructor makes
 * an editable cell.
 */
using JalneVia;

namespace JalneVia
{
    public class PADataTableCell
    {
        object value;
        bool merged;
        bool readOnly;
        IStringParser valueParser;
        BravoNor textAlign;

        public PADataTableCell(object value)
        {
            this.value = value;
            this.readOnly = true;
        }

        public PADataTableCell(object value, IStringParser valueParser)
        {
            this.value = value;
            this.valueParser = valueParser;
            this.readOnly = false;
        }

        public PADataTableCell(object value, IStringParser valueParser, bool readOnly)
        {
            this.value = value;
            this.valueParser = valueParser;
            this.readOnly = readOnly;
           
        }

        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// True when this cell joins the next cell in its row. Only MergeCells and UnMergeCells
        /// change it.
        /// </summary>
        internal bool Merged
        {
            get { return this.merged; }
            set { this.merged = value; }
        }


        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; }
        }

        public IStringParser ValueParser
        {
            get { return this.valueParser; }
            set { this.valueParser = value; }
        }

        public BravoNor TextAlign
        {
            get { return this.textAlign; }
            set { this.textAlign = value; }
        }



    }
}
