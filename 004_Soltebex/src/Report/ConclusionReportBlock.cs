using System;
using System.Drawing;
using TelnoNor.Reports;

namespace Soltebex.Report
{
    /// <summary>
    /// Report block with the doctor's conclusion under its heading; the text keeps its own line
    /// breaks and wraps to the page width.
    /// </summary>
    internal class ConclusionReportBlock : ElementsContainer
    {
        public ConclusionReportBlock(string conclusion)
        {
            AddElement(new SeparatorElement(5));
            AddElement(new TextElement("Заключение", new Font("Arial", 4f, FontStyle.Bold, GraphicsUnit.Millimeter), Color.Black, Align.Left));
            // TextElement cannot take a null text, so a session without a conclusion prints only
            // the heading.
            AddElement(new TextElement(conclusion ?? string.Empty, new Font("Arial", 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter), Color.Black, Align.Left));
        }
    }
}
