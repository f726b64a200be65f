/*
 * Orders ListView items by ImageIndex, lower index first, and breaks ties by passing both items'
 * Text to an ItemNumberComparer, so items that share an image are ordered by that comparer's text
 * rule.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace CyraRa.Utility
    {
    /// <summary>
    /// Comparer class to sort items on text.
    /// </summary>
    public class ItemTextComparer : IComparer
        {
        private ItemNumberComparer myComparer;

        /// <summary>
        /// Comparer
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(Object x, Object y)
            {
            // The tie-breaking comparer is created on the first comparison and reused after that.
            if (null == myComparer)
                myComparer = new ItemNumberComparer();

            // Both arguments must be ListViewItem; any other type makes the cast throw.
            ListViewItem xx = (ListViewItem)x;
            int xp = xx.ImageIndex;
            ListViewItem yy = (ListViewItem)y;
            int yp = yy.ImageIndex;
            if (xp < yp)
                return -1;
            else
                if (xp == yp)
                    return myComparer.Compare(xx.Text, yy.Text);
                else
                    return 1;
            }
        }
    }
