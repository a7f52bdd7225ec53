/*
 * Describes a prepared part: its height, and whether a new page must start before it.
 */
namespace TelnoNor.Reports
{
    public class PreparePartResult
    {
        public float Height;
        public bool PageBreak;

        public PreparePartResult(float height, bool pageBreak)
        {
            Height = height;
            PageBreak = pageBreak;
        }
    }
}
