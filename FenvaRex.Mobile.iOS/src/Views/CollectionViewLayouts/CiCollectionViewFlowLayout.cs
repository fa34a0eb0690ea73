/*
 * Flow layout that re-centres cells horizontally. Each group of layout attributes becomes a
 * centred grid of at most numberOfColumns columns, and cells are split into rows by their order.
 * Each cell's x is replaced while its y and size are kept. Column x positions are computed once
 * per group from ItemSize.Width and MinimumInteritemSpacing and are shared by every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.CollectionViewLayouts
{
    public class CiCollectionViewFlowLayout : UICollectionViewFlowLayout
    {
        const int DefaultNumberOfColumns = 3;

        /// <summary>
        /// Set only through NumberOfColumns, with no range check; zero or a negative value makes
        /// AlignSections skip every group.
        /// </summary>
        int numberOfColumns = DefaultNumberOfColumns;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CiCollectionViewFlowLayout()
        {
        }

        public int NumberOfColumns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => numberOfColumns = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AlignSections(List<IGrouping<int, UICollectionViewLayoutAttributes>> sections)
        {
            // For each of the sections
            foreach (var section in sections)
            {
                // How many cells we have to make the alignment
                var cellsInSection = section.Count();
                // A group with fewer cells than columns is centred on its own width; for example,
                // 2 cells with 3 columns gives a two-column grid.
                var columnsInSection = Math.Min(cellsInSection, numberOfColumns);
                if (columnsInSection <= 0) continue;

                var itemWidth = ItemSize.Width;
                // For example, items 100 wide, spacing 10 and 3 columns give 100*3 + 10*2 = 320;
                // on a 375-point screen, left is (375 - 320) / 2 = 27.5, and the columns sit at
                // 27.5, 137.5 and 247.5.
                var sectionWidth = itemWidth * columnsInSection + MinimumInteritemSpacing * (columnsInSection - 1);

                // Calculating the left position that centers the grid
                var left = (UIScreen.MainScreen.Bounds.Width - sectionWidth) / 2f;

                var xCoordinatesForEachColumn = Enumerable.Range(0, columnsInSection)
                    .Select(column => left + (itemWidth + MinimumInteritemSpacing) * column)
                    .ToList();

                AlignSection(section, xCoordinatesForEachColumn);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AlignSection(IGrouping<int, UICollectionViewLayoutAttributes> section,
          IReadOnlyList<nfloat> xCoordinatesForEachColumn)
        {
            var columnCount = xCoordinatesForEachColumn.Count;
            // Returning on zero columns keeps the index / columnCount row grouping below from
            // dividing by zero.
            if (columnCount == 0) return;

            // We are almost surely aligning more than 1 row, so we group all elements into rows
            var cellsInSectionGroupedByRow = section.Select((cell, index) => (cell, index))
                                                    .GroupBy(item => item.index / columnCount, item => item.cell)
                                                    .Select(g => g.ToList())
                                                    .ToList();

            // For each row of the current section
            foreach (var cellsInRow in cellsInSectionGroupedByRow)
            {
                // Rows come from each cell's position in the group, not from its current frame:
                // with 3 columns, 7 cells form rows of indices 0-2, 3-5 and 6.
                AlignRow(cellsInRow, xCoordinatesForEachColumn);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AlignRow(IReadOnlyList<UICollectionViewLayoutAttributes> cellsInRow,
          IReadOnlyList<nfloat> xCoordinatesForEachColumn)
        {
            // Stops at the shorter list, so a last row with fewer cells fills only the leftmost
            // columns.
            for (var index = 0; index < cellsInRow.Count && index < xCoordinatesForEachColumn.Count; index++)
            {
                var cell = cellsInRow[index];
                AlignCell(cell, cell.Frame.Y, xCoordinatesForEachColumn[index]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AlignCell(UICollectionViewLayoutAttributes cellsInRow, nfloat y, nfloat x)
        {
            // CGRect is a value type, so the whole Frame is reassigned with the new x, while y,
            // width and height are copied from the old frame.
            cellsInRow.Frame = new CoreGraphics.CGRect(x, y, cellsInRow.Frame.Width, cellsInRow.Frame.Height);
        }
    }
}
