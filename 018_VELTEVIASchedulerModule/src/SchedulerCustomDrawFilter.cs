namespace VELTEVIA.SchedulerModule
{
	using System;
	using System.Drawing;

	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;

	public class SchedulerCustomDrawFilter : IUIElementDrawFilter
	{
		private UltraGrid parentGrid;
		protected Color primaryColor;
		protected Color alternateColor;
		private System.Drawing.Image sortIndicatorAscending;
		private System.Drawing.Image sortIndicatorDescending;
		// Whether the last row, following the data rows, is alternate.
		private bool lastRowIsAlternate = false;

		public SchedulerCustomDrawFilter(UltraGrid parentGrid, System.Drawing.Color primaryColor, System.Drawing.Color alternateColor, Image sortIndicatorAscending, Image sortIndicatorDescending)
		{
			this.parentGrid = parentGrid;
			this.primaryColor = primaryColor;
			this.alternateColor = alternateColor;

			this.sortIndicatorAscending = sortIndicatorAscending;
			this.sortIndicatorDescending = sortIndicatorDescending;
		}
		
		public DrawPhase GetPhasesToFilter( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.Element is CellUIElementBase )
			{
				return DrawPhase.BeforeDrawBackColor | DrawPhase.AfterDrawBackColor;
			}
			else if (drawParams.Element is EmptyRowUIElement)
			{
				// Runs before an empty row's cells are drawn, so the colour is toggled once per
				// empty row rather than once per cell.
				return DrawPhase.BeforeDrawChildElements;
			}
			else if ( drawParams.Element is EmbeddableUIElementBase )
			{
				return DrawPhase.BeforeDrawBackColor;
			}
			else if ( drawParams.Element is RowColRegionIntersectionUIElement )
			{
				// Runs before the empty rows are drawn, so each pass starts from Color.Empty and
				// recomputes the first empty row's colour.
				return DrawPhase.BeforeDrawElement;
			}
			else if ( drawParams.Element is SortIndicatorUIElement )
			{
				return DrawPhase.BeforeDrawElement;
			}
			else
			{
				return DrawPhase.None;
			}
		}
		private Color currentEmptyRowColor;

		public bool DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams )
		{
			bool returnValue = false;

			if ( drawParams.Element is CellUIElementBase )
			{
				// Alternating rows is taken care of in AfterDrawBackColor phase.
				// We don't want to darw the background color two times.
				if ( drawPhase == DrawPhase.AfterDrawBackColor )
				{
					// Returning false in this phase leaves the default drawing untouched; the
					// colour was already set in BeforeDrawBackColor.
					return returnValue;
				}
				if (drawParams.Element is EmptyRowCellUIElement)
				{
					// The colour is computed only for the first empty-row cell after a reset;
					// later empty rows reuse currentEmptyRowColor, which EmptyRowUIElement toggles
					// once per row.
					if (currentEmptyRowColor == Color.Empty)
					{
						// Determine the current row's position.
						int currentRowPosition = -1;
						
						// Cast the row element.
						RowColRegionIntersectionUIElement rowElement = (RowColRegionIntersectionUIElement) drawParams.Element.Parent.Parent.Parent.Parent;

						EmptyRowsAreaUIElement emptyRowArea = null;

						// Get the position of the current row.
						for ( int i = rowElement.ChildElements.Count - 1; i >= 0; i--)
						{
							emptyRowArea = rowElement.ChildElements[i] as EmptyRowsAreaUIElement;
							if (emptyRowArea != null)
							{
								currentRowPosition = emptyRowArea.ChildElements.IndexOf( drawParams.Element.Parent.Parent );
								break;
							}
						}

						bool rowIsPrimary;
						// We need to figure out if the rows are lining up correctly.  Because we use a tracking
						// color, we rely on the odd/even back color alternating.  When there are data rows, we have to take
						// this into consideration and not assume that the row position is even.
						if (lastRowIsAlternate && parentGrid.Rows.Count != 0)
						{
							// With data rows drawn and the trailing add row alternate, the first
							// empty row must start on the opposite parity, so odd positions count
							// as primary here.
							rowIsPrimary = (currentRowPosition % 2 == 1);
						}
						else
						{
							rowIsPrimary = (currentRowPosition % 2 == 0);
						}

						// Set the background color based on the position of the row.
						if (rowIsPrimary)
						{
							currentEmptyRowColor = alternateColor;
						}
						else
						{
							currentEmptyRowColor = primaryColor;
						}
					}
					// Every cell in the same empty row gets the same colour until the next
					// EmptyRowUIElement toggles it.
					drawParams.AppearanceData.BackColor = currentEmptyRowColor;

				}
			}
			else if (drawParams.Element is EmptyRowUIElement)
			{
				// Toggle for tracking.
				if (currentEmptyRowColor == alternateColor)
				{
					currentEmptyRowColor = primaryColor;
				}
				else if (currentEmptyRowColor == primaryColor)
				{
					currentEmptyRowColor = alternateColor;
				}
			}
			else if ( drawParams.Element is EmbeddableUIElementBase )
			{
				UltraGridCell cell = drawParams.Element.GetContext( typeof( UltraGridCell ) ) as UltraGridCell;

				UltraGridRow row = cell.Row;

				if ( !row.IsAddRow && !row.IsTemplateAddRow )
				{
					// Only add and template-add rows are recoloured here; ordinary data rows keep
					// the grid's own alternating appearance.
					return false;
				}

				bool rowIsPrimary;
				UltraGridRow siblingRow =
					row.GetSibling( SiblingRow.Previous, false, false, true );
				if (siblingRow != null)
				{
					// The add row takes the opposite of the previous sibling's alternate state;
					// with no previous sibling it is drawn in the primary colour.
					rowIsPrimary = !siblingRow.IsAlternate;
				}
				else
				{
					rowIsPrimary = false;
				}

				// Set the background color so that bottom row matches.
				if ( rowIsPrimary )
				{
					drawParams.AppearanceData.BackColor = alternateColor;
				}
				else
				{
					drawParams.AppearanceData.BackColor = primaryColor;
				}
				
				// Thse it so the border draw matches.
				try
				{
					// Leaving the editor border will get drawn twice, and it ends up bolding a side.
					// So we always set it to none.
					if (!(drawParams.Element is EditorWithMaskEmbeddableUIElement))
					{
						drawParams.Element.BorderStyle = UIElementBorderStyle.None;
					}
				}
				catch(NotSupportedException)
				{
					// This catch is here because not every editor has a None BorderStyle.
				}

				// Now we must take note of whether the last row, following the data rows, is primary or alternate.
				// We need to know this later, if there are data rows.  It gets complicated here because we then need
				// to figure out if that last cell is the template add row.  We don't want to upset the other alternating
				// code because that paints the filter row.

                UltraGridRow nextRow =
                    row.GetSibling(SiblingRow.Next, false, false, true);

                if (nextRow == null)
                {
                    // Only the last sibling sets the final value; it records the parity that the
                    // empty rows below must continue from.
                    lastRowIsAlternate = rowIsPrimary ? true : false;
                }
                else
                {
                    lastRowIsAlternate = rowIsPrimary ? false : true;
                }

				return false;
			}
			else if ( drawParams.Element is RowColRegionIntersectionUIElement )
			{
				// Reset the empty row color...necessary for new color scheme in the empty row area.
				currentEmptyRowColor = Color.Empty;
			}
			// Image for sort indicator.
			else if ( drawParams.Element is SortIndicatorUIElement )
			{
				// The header text element gives the text width used to position the indicator.
				TextUIElement te =
					drawParams.Element.Parent.GetDescendant( typeof( TextUIElement ) ) as TextUIElement;

				// Safety check.
				if ( te == null )
				{
					return false;
				}

				SortIndicatorUIElement sortIndicator =
					drawParams.Element as SortIndicatorUIElement;

				// Set the element rectangle.
				sortIndicator.Rect = new Rectangle(
					te.Rect.X + te.TextArea.Width + 3,
					sortIndicator.Rect.Y,
					sortIndicator.Rect.Width,
					sortIndicator.Rect.Height);

				ColumnHeader columnHeader = 
					drawParams.Element.GetContext( typeof( ColumnHeader ) ) as ColumnHeader;

				// Safety check.
				if ( columnHeader == null || columnHeader.Column == null)
				{
					return false;
				}
		
				bool sortingAscending =
					columnHeader.Column.SortIndicator == Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
	

				// Get the images.
				Image image =
					sortingAscending ? sortIndicatorAscending : sortIndicatorDescending;

				// Center the image vertically.
				int imageTop = sortIndicator.Rect.Y + sortIndicator.Rect.Height / 2 - image.Height / 2;
	
				// Draw the image.
				drawParams.Graphics.DrawImage(
					image,
					new Rectangle(
						sortIndicator.Rect.X, imageTop, image.Width, image.Height),
						0, 0, image.Width, image.Height, GraphicsUnit.Pixel );

				// Return true so the draw filter does not use any other draw method.
				return true;
			}

			return returnValue;
		}
	}
}
