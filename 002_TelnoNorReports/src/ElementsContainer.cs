/*
 * Chains several report elements into one element. Preparing walks the children in order, handing
 * out each child's parts until that child returns null, then resetting and moving to the next
 * child. Drawing is passed to whichever child supplied the last part. The container itself must be
 * Reset before use, and that also resets its first child.
 */
using System;
using System.Collections.Generic;

namespace TelnoNor.Reports
{
    public class ElementsContainer : ReportElement
    {
        /// <summary>
        /// Index of the child whose parts are being handed out; it only moves forward between
        /// resets.
        /// </summary>
        int currentElement = 0;

        List<ReportElement> elements;

        public List<ReportElement> Elements
        {
            get { return elements; }
        }

        public ElementsContainer()
        {
            elements = new List<ReportElement>();
        }

        /// <summary>
        /// Null elements are dropped silently here, but the Elements property returns the list
        /// itself, so items added through it skip this check.
        /// </summary>
        public void AddElement(ReportElement element)
        {
            if (element == null)
            {
                return;
            }

            elements.Add(element);
        }

        #region Overidden RepotElement methods

        public override PreparePartResult PrepareNextPart(System.Drawing.Graphics g, float maxWidth, float maxHeight, float freeHeight)
        {
            if (elements.Count == 0)
            {
                return null;
            }

            while (true)
            {
                if (currentElement >= elements.Count)
                {
                    return null;
                }

                ReportElement el = elements[currentElement];

                PreparePartResult result = el.PrepareNextPart(g, maxWidth, maxHeight, freeHeight);

                if (result != null)
                {
                    return result;
                }
                else
                {
                    //goto next element
                    currentElement++;

                    if (currentElement >= elements.Count)
                    {
                        return null;
                    }

                    // Each child is reset just before its first part is asked for, so one outer
                    // Reset is enough before the container is measured or drawn again.
                    elements[currentElement].Reset();
                    continue;
                }
            }
        }

        /// <summary>
        /// Valid only after PrepareNextPart has returned a part, so that currentElement points at
        /// the child that prepared it.
        /// </summary>
        public override void DrawCurrentPart(System.Drawing.Graphics g, float x, float y)
        {
            elements[currentElement].DrawCurrentPart(g, x, y);
        }

        public override void Reset()
        {
            currentElement = 0;

            if (elements.Count > 0)
            {
                elements[currentElement].Reset();
            }
        } 

        #endregion
    }
}
