/*
 * Lays children out as a two-column grid, taking them in pairs: even-index children fill the left
 * column and odd-index ones the right. Each row is as tall as the taller cell of its pair, and the
 * panel reports the full size it was given.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WrapLayout
{
    class TwoColumnWrapPanel: System.Windows.Controls.WrapPanel
    {
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The second column starts at least 40% of the way across. In a 500-wide panel it
            // starts at 200, or at 260 if a left child wants 260.
            var firstColumnWidth = finalSize.Width*0.4;
            var firstColumnMaxWidth = 0d;
            var secondColumnMaxWidth = 0d;

            //calculate column widths
            for (var i = 0; i < InternalChildren.Count; i++)
            {
                if (i % 2 == 0)
                {
                    firstColumnWidth = Math.Max(InternalChildren[i].DesiredSize.Width, firstColumnWidth);
                    firstColumnMaxWidth = Math.Max(InternalChildren[i].DesiredSize.Width, firstColumnMaxWidth);
                }
                else
                    secondColumnMaxWidth = Math.Max(InternalChildren[i].DesiredSize.Width, secondColumnMaxWidth);
            }

            var top = 0d;
            for (var i = 0; i < InternalChildren.Count; i += 2)
            {
                var firstCell = InternalChildren[i];
                UIElement secondCell = null;
                if (i + 1 < InternalChildren.Count)
                    secondCell = InternalChildren[i + 1];

                //arrange first cell
                var rect = new Rect(0, top, firstColumnMaxWidth, firstCell.DesiredSize.Height);
                firstCell.Arrange(rect);

                //arrange second cell
                if (secondCell != null)
                {
                    // Right cells start at firstColumnWidth, which can exceed firstColumnMaxWidth
                    // and leave a gap between the columns.
                    rect = new Rect(firstColumnWidth, top, secondColumnMaxWidth, secondCell.DesiredSize.Height);
                    secondCell.Arrange(rect);
                }

                if (secondCell != null)
                    top += Math.Max(firstCell.DesiredSize.Height, secondCell.DesiredSize.Height);
            }

            return finalSize;
        }
    }
}
