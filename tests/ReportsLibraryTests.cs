using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using TelnoNor.Reports;
using Xunit;

namespace Soltebex.Tests
{
    using Report = TelnoNor.Reports.Report;

    public class ReportsLibraryTests
    {
        /// <summary>
        /// Raises a PrintDocument's events as a print preview does, each page on a fresh bitmap
        /// (no printer needed).
        /// </summary>
        class Printer : PrintDocument
        {
            public int Page;
            public List<string> Log = new List<string>();

            public List<Bitmap> Print(Report report, int width, int height)
            {
                report.InitializePrint(this);
                PrintEventArgs begin = new PrintEventArgs();
                OnBeginPrint(begin);
                Assert.False(begin.Cancel);
                PageSettings settings = new PageSettings();
                List<Bitmap> pages = new List<Bitmap>();
                bool more = true;
                while (more)
                {
                    Assert.True(pages.Count < 10, "endless paging");
                    Page = pages.Count + 1;
                    Bitmap page = new Bitmap(width, height);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        PrintPageEventArgs e = new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, settings);
                        OnPrintPage(e);
                        more = e.HasMorePages;
                    }
                    pages.Add(page);
                }
                return pages;
            }
        }

        /// <summary>
        /// One part of a fixed height (mm) that logs "tag@page:y" when drawn.
        /// </summary>
        class Box : ReportElement
        {
            Printer printer;
            string tag;
            float height;
            bool done;

            public Box(Printer printer, string tag, float height)
            {
                this.printer = printer;
                this.tag = tag;
                this.height = height;
            }

            public override PreparePartResult PrepareNextPart(Graphics g, float maxWidth, float maxHeight, float freeHeight)
            {
                if (done)
                    return null;
                done = true;
                return new PreparePartResult(height, false);
            }

            public override void DrawCurrentPart(Graphics g, float x, float y)
            {
                printer.Log.Add(tag + "@" + printer.Page + ":" + y);
            }

            public override void Reset()
            {
                done = false;
            }
        }

        static Report ReportWithHeader(string header)
        {
            // As ReportDialog builds it, but wide enough that the text, measured before the
            // substitution, stays on one line (Mono measures strings in pixels, not in mm).
            Report report = new Report(new RectangleF(10, 10, 400, 277));
            report.PageHeader = new ElementsContainer();
            Font font = new Font("Arial", 3, FontStyle.Bold, GraphicsUnit.Millimeter);
            report.PageHeader.AddElement(new TextElement(header, font, Color.Black, Align.Left));
            report.PageHeader.AddElement(new SeparatorElement(0.5f, Color.Black));
            return report;
        }

        static bool Same(Bitmap a, Bitmap b)
        {
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        return false;
            return true;
        }

        [Fact]
        public void HeaderShowsPageNumberAndPagesCountOnEachPage()
        {
            Printer printer = new Printer();
            Report report = ReportWithHeader("Страница %PAGE_NUMBER из %PAGES_COUNT");
            // Two boxes would fit a page without the header, one fits beside it: the count must
            // allow for the header as the drawing does.
            for (int i = 0; i < 3; i++)
                report.AddElement(new Box(printer, "b" + i, 137));

            // The bitmaps hold the header; the boxes draw nothing.
            List<Bitmap> pages = printer.Print(report, 800, 120);

            Assert.Equal(3, pages.Count);
            Assert.False(Same(pages[0], pages[1]));
            for (int k = 1; k <= 3; k++)
            {
                Report expected = ReportWithHeader("Страница " + k + " из 3");
                expected.AddElement(new SeparatorElement(1));
                Assert.True(Same(new Printer().Print(expected, 800, 120)[0], pages[k - 1]), "page " + k);
            }
        }

        [Fact]
        public void TableRowThatDoesNotFitMovesWholeToNextPageAndPageBreakStartsNewPage()
        {
            Printer printer = new Printer();
            Report report = new Report(new RectangleF(10, 10, 190, 100));
            ReportTable table = new ReportTable();
            table.AddColumn(new ReportTableColumn(190, new Box(printer, "head", 10), Color.White));
            for (int i = 1; i <= 6; i++)
                table.AddRow()[0].Content = new Box(printer, "r" + i, 30);
            report.AddElement(table);
            report.AddElement(new PageBreak());
            report.AddElement(new Box(printer, "after", 5));

            Assert.Equal(4, printer.Print(report, 10, 10).Count);
            // The body starts 1 mm below the top bound and ends 1 mm above the bottom (109).
            Assert.Equal("head@1:11 r1@1:21 r2@1:51 r3@2:11 r4@2:41 r5@2:71 r6@3:11 after@4:11", string.Join(" ", printer.Log));
        }

        /// <summary>
        /// Lays a text out as Report does, one part a line, and counts the lines.
        /// </summary>
        static Bitmap Lay(string text, Align align, float width, out int lines)
        {
            Font font = new Font("Arial", 12, GraphicsUnit.Pixel);
            TextElement element = new TextElement(text, font, Color.Black, align);
            Bitmap bmp = new Bitmap(700, 200);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                element.Reset();
                lines = 0;
                float y = 0;
                PreparePartResult part;
                while ((part = element.PrepareNextPart(g, width, 200, 200)) != null)
                {
                    element.DrawCurrentPart(g, 0, y);
                    y += part.Height;
                    lines++;
                }
            }
            return bmp;
        }

        static void Ink(Bitmap bmp, out int count, out int right)
        {
            count = 0;
            right = -1;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).R < 128)
                    {
                        count++;
                        right = x;
                    }
        }

        [Fact]
        public void TextWrapsWithinWidthAndBreaksAtNewlineAndImageFitsTheWidth()
        {
            const string words = "alpha beta gamma delta epsilon zeta eta theta iota kappa";
            int lines, wideInk, ink, right;
            Ink(Lay(words, Align.Left, 690, out lines), out wideInk, out right);
            Assert.Equal(1, lines);
            Assert.True(right > 120);

            // The same words, none lost or doubled, in lines no wider than 120 px.
            Ink(Lay(words, Align.Left, 120, out lines), out ink, out right);
            Assert.True(lines >= 3, lines + " lines");
            Assert.InRange(ink, wideInk * 0.99, wideInk * 1.01);
            Assert.InRange(right, 60, 120);

            Lay("alpha\nbeta", Align.Left, 690, out lines);
            Assert.Equal(2, lines);

            // A 4:1 image, not portrait, given a large free height still fits the 190 mm width.
            ImageElement image = new ImageElement(new Bitmap(400, 100));
            image.Reset();
            using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
                Assert.Equal(47.5, image.PrepareNextPart(g, 190, 277, 200).Height, 1);
        }
    }
}
