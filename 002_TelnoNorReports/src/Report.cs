/*
 * Lays out a list of report elements over printed pages, driven by the PrintDocument events that
 * InitializePrint subscribes to. BeginPrint rewinds the shared cursor (the current element and any
 * prepared part) and finds the header and footer text elements that carry the page-number and
 * page-count markers. On the first PrintPage, a counting pass lays out the whole body with the
 * same rules to get the page total, then rewinds. Every PrintPage then draws the header and footer
 * and pulls body parts until one does not fit, leaving that part prepared for the next page. All
 * layout is in millimetres.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Printing;


namespace TelnoNor.Reports
{
    public class Report
    {
        /// <summary>
        /// Header or footer text containing this marker is given the current page number on each
        /// page.
        /// </summary>
        public const string PageNumberPattern = @"%PAGE_NUMBER";
        TextElement pageNumberElement;
        /// <summary>
        /// Likewise, this marker is replaced with the total page count worked out on the first
        /// page.
        /// </summary>
        public const string PagesCountPattern = @"%PAGES_COUNT";
        TextElement pagesCountElement;

        float headerHeight;
        float footerHeight;

        /// <summary>
        /// Stays 0 until the counting pass on the first printed page, and that pass runs only while
        /// it is 0.
        /// </summary>
        int pagesCount = 0;
        int currentPage = 0;
        /// <summary>
        /// Cursor into elements, shared by the counting and drawing passes and carried from one
        /// PrintPage to the next.
        /// </summary>
        int currentElementIndex = 0;
        /// <summary>
        /// True when partSize has been prepared but not yet drawn, as when a part did not fit and
        /// was left for the next page.
        /// </summary>
        bool partPrepared = false;

        PreparePartResult partSize;

        RectangleF pageBounds;
        List<ReportElement> elements;

        ElementsContainer pageHeader = null;
        ElementsContainer pageFooter = null;

        public RectangleF PageBounds
        {
            get { return pageBounds; }
        }

        public List<ReportElement> Elements
        {
            get { return elements; }
        }

        public ElementsContainer PageHeader
        {
            get { return pageHeader; }
            set { pageHeader = value; }
        }

        public ElementsContainer PageFooter
        {
            get { return pageFooter; }
            set { pageFooter = value; }
        }

        public Report(RectangleF pageBounds)
        {
            this.pageBounds = pageBounds;
            elements = new List<ReportElement>();
        }

        public void AddElement(ReportElement element)
        {
            elements.Add(element);
        }

        public void Draw(Graphics g, Rectangle rect)
        { }

        public void InitializePrint(PrintDocument doc)
        {
            doc.BeginPrint += new PrintEventHandler(doc_BeginPrint);
            doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
        }

        void doc_BeginPrint(object sender, PrintEventArgs e)
        {
            if (elements.Count == 0)
            {
                // Cancelling here means PrintPage never runs with an empty list, which its
                // indexing relies on.
                e.Cancel = true;
                return;
            }

            currentPage = 0;
            currentElementIndex = 0;
            elements[0].Reset();
            partPrepared = false;

            if (pageHeader != null)
            {
                foreach (ReportElement el in pageHeader.Elements)
                {
                    // This is an exact type match, so only plain TextElement objects are searched.
                    // If several contain a marker, the last one found wins, and the footer is
                    // searched after the header.
                    if (el.GetType() == typeof(TextElement))
                    {
                        TextElement tEl = (TextElement)el;
                        string text = tEl.ToString();

                        if (text.Contains(PageNumberPattern))
                        {
                            pageNumberElement = tEl;
                        }

                        if (text.Contains(PagesCountPattern))
                        {
                            pagesCountElement = tEl;
                        }
                    }
                }
            }

            if (pageFooter != null)
            {
                foreach (ReportElement el in pageFooter.Elements)
                {
                    if (el.GetType() == typeof(TextElement))
                    {
                        TextElement tEl = (TextElement)el;
                        string text = tEl.ToString();

                        if (text.Contains(PageNumberPattern))
                        {
                            pageNumberElement = tEl;
                        }

                        if (text.Contains(PagesCountPattern))
                        {
                            pagesCountElement = tEl;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Measures an element by preparing all its parts against the full page size and summing
        /// their heights; DrawElement resets it again before drawing.
        /// </summary>
        float GetElementHeight(ReportElement el, Graphics g)
        {
            el.Reset();

            float size = 0;
            while (true)
            {
                PreparePartResult result = el.PrepareNextPart(g, pageBounds.Width, pageBounds.Height, pageBounds.Height);
                if (result == null)
                {
                    return size;
                }

                size += result.Height;
            }
        }

        /// <summary>
        /// Draws every part of an element stacked downward from y, using the full page size as
        /// limits.
        /// </summary>
        void DrawElement(ReportElement el, Graphics g, float x, float y)
        {
            el.Reset();
            while (true)
            {
                PreparePartResult size = el.PrepareNextPart(g, pageBounds.Width, pageBounds.Height, pageBounds.Height);
                if (size == null)
                {
                    break;
                }
                el.DrawCurrentPart(g, x, y);
                y += size.Height;
            }
        }

        void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Millimeter;

            // Hard margins come in hundredths of an inch, and 0.254 converts them to millimetres,
            // so 25 becomes 6.35 mm. Translating by them measures coordinates from the paper edge
            // rather than from the printable area.
            float hardMarginXmm = e.PageSettings.HardMarginX * 0.254f;
            float hardMarginYmm = e.PageSettings.HardMarginY * 0.254f;

            g.TranslateTransform(-hardMarginXmm, -hardMarginYmm);

            RectangleF workArea = pageBounds;

            float x = workArea.X;
            float y = workArea.Y;

            currentPage++;

            //Count pages
            if (pagesCount == 0)
            {
                // On the first page only, the header and footer heights are measured and the whole
                // body is laid out without drawing, to count pages.
                if (pageHeader != null)
                {
                    headerHeight = GetElementHeight(pageHeader, g);
                }
                if (pageFooter != null)
                {
                    footerHeight = GetElementHeight(pageFooter, g);
                }

                // The count lays the body out in the same area as the drawing pass below.
                workArea = new RectangleF(pageBounds.X, pageBounds.Y + headerHeight, pageBounds.Width, pageBounds.Height - footerHeight - headerHeight - 1f);

                // The +1 matches the y++ before the drawing loop, so both passes break pages at
                // the same points.
                y = workArea.Y + 1;
                while (true)
                {
                    ReportElement el = elements[currentElementIndex];

                    if (!partPrepared)
                    {
                        // freeHeight is the space left below y; for example, a body 246 high
                        // starting at Y 20 with y at 101 leaves 246 - 81 = 165.
                        partSize = el.PrepareNextPart(g, workArea.Width, workArea.Height, workArea.Height - (y - workArea.Y));
                        partPrepared = true;

                        if (partSize == null)
                        {
                            // The next element is reset before use. After the last element, the
                            // cursor is rewound to element 0 so that drawing starts from the
                            // beginning.
                            currentElementIndex++;
                            if (currentElementIndex >= elements.Count)
                            {
                                //No more pages
                                x = pageBounds.X;
                                y = pageBounds.Y;

                                currentElementIndex = 0;
                                elements[0].Reset();
                                partPrepared = false;
                                break;
                            }
                            else
                            {
                                elements[currentElementIndex].Reset();
                                partPrepared = false;
                                continue;
                            }
                        }

                        // A part taller than the whole body is clipped to the body height and
                        // starts a new page, like a part that does not fit or one that asks for a
                        // page break.
                        if (partSize.Height > workArea.Height)
                        {
                            partSize.Height = workArea.Height;

                            pagesCount++;
                            x = pageBounds.X;
                            y = workArea.Y + 1;
                        }
                        else if (y + partSize.Height > workArea.Bottom || partSize.PageBreak)
                        {
                            pagesCount++;
                            x = pageBounds.X;
                            y = workArea.Y + 1;
                        }
                    }

                    y += partSize.Height;
                    partPrepared = false;
                }

                // Counts the last page, which no overflow has added.
                pagesCount++;
            }


            //--------------
            // draw report
            //--------------
            workArea = new RectangleF(pageBounds.X, pageBounds.Y + headerHeight, pageBounds.Width, pageBounds.Height - footerHeight - headerHeight - 1f);
            // The body area lies below the header and above the footer, less 1. For example, page
            // height 277, header 20 and footer 10 give a body 246 high that starts 20 below the
            // page top.
            x = workArea.X;

            y = workArea.Y;

            //setup patterns
            if (pageNumberElement != null)
            {
                pageNumberElement.ReplacePattern = PageNumberPattern;
                // Set before the header and footer are drawn, so each page shows its own number.
                pageNumberElement.ReplaceString = currentPage.ToString();
            }

            if (pagesCountElement != null)
            {
                pagesCountElement.ReplacePattern2 = PagesCountPattern;
                pagesCountElement.ReplaceString2 = pagesCount.ToString();
            }

            if (pageHeader != null)
            {
                DrawElement(pageHeader, g, x, pageBounds.Y);
            }

            if (pageFooter != null)
            {
                // The footer sits flush with the page bottom, using the height measured in the
                // counting pass.
                DrawElement(pageFooter, g, x, pageBounds.Bottom - footerHeight);
            }

            //draw body
            y++;
            while (true)
            {
                ReportElement el = elements[currentElementIndex];

                if (!partPrepared)
                {
                    partSize = el.PrepareNextPart(g, workArea.Width, workArea.Height, workArea.Height - (y - workArea.Y));
                    partPrepared = true;

                    if (partSize == null)
                    {
                        currentElementIndex++;
                        if (currentElementIndex >= elements.Count)
                        {
                            // The cursor stays at the end of the list; BeginPrint rewinds it for
                            // another print run.
                            e.HasMorePages = false;
                            break;
                        }
                        else
                        {
                            elements[currentElementIndex].Reset();
                            partPrepared = false;
                            continue;
                        }
                    }

                    // Breaking without drawing keeps partPrepared true, so the next PrintPage
                    // draws this same part at the top of its body without preparing it again.
                    if (partSize.Height > workArea.Height)
                    {
                        partSize.Height = workArea.Height;
                        e.HasMorePages = true;
                        break;
                    }
                    else if (y + partSize.Height > workArea.Bottom || partSize.PageBreak)
                    {
                        e.HasMorePages = true;
                        break;
                    }
                }

                // A part carried over from the previous page reaches this point without the fit
                // test.
                el.DrawCurrentPart(g, workArea.X, y);

                y += partSize.Height;
                partPrepared = false;
            }
        }
    }
}
