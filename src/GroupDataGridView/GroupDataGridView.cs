/*
 * Groups consecutive rows whose first-column values are equal, then draws each run of equal
 * second-column values inside such a group as one merged cell. The work happens on every Paint:
 * the handler rebuilds the list of first-column groups, and IsInGroup reads that list while the
 * second pass decides which second-column runs to merge and draw. The merged cell covers the
 * visible rows of the run and shows the run's value. Drawing uses a Graphics from CreateGraphics
 * instead of the paint event's Graphics.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GroupDataGridView
{
	public class GroupDataGridView : DataGridView
	{
		#region Fields
		/// <summary>
		/// Each entry is an inclusive {startRow, endRow} pair for a run of equal column-0 values.
		/// The list is replaced at the start of every paint pass.
		/// </summary>
		private List<int[]> groups;
		#endregion

		public GroupDataGridView()
		{
			Paint += new PaintEventHandler(OnPaintGroups);
			groups = new List<int[]>();
			// The merged cells are drawn on the control itself, which a double-buffered paint would
			// cover again.
			DoubleBuffered = false;
		}
		#region Methods
		/// <summary>
		/// With combineRowA ≤ combineRowB, which the second paint pass always passes, the two
		/// bounds checks mean both rows lie inside one group. With groups [0,2] and [5,7], the rows
		/// (1,2) match and the rows (2,3) do not.
		/// </summary>
		private bool IsInGroup(int combineRowA, int combineRowB)
		{
			bool sell = false;
			foreach (var item in groups)
			{
				if ((combineRowA >= item[0]) && (combineRowB <= item[1]))
				{
					sell = true;
					break;
				}
			}
			return sell;
		}

		/// <param name="combineRowA"></param>
		/// <param name="combineRowB"></param>
		/// <param name="columnIndex"></param>
		/// <param name="isSelected"></param>
		private void DrawCombinedCell(int combineRowA, int combineRowB, int columnIndex, bool isSelected)
		{
			Graphics graphics = CreateGraphics();
			Pen pen = new Pen(GridColor);
			// For a row that is not displayed, GetCellDisplayRectangle returns an empty rectangle,
			// so a top row that has scrolled off cannot supply the position.
			Rectangle cellRectangle = GetCellDisplayRectangle(columnIndex, combineRowA, true);

			Rectangle lastCellRectangle = cellRectangle;
			bool isDisplayed = Rows[combineRowA].Displayed;

			// When the first row of the run is scrolled off, the first displayed row of the run
			// becomes the top of the merged rectangle.
			if (!isDisplayed)
			{
				for (int j = combineRowA + 1; j <= combineRowB; j++)
				{
					if (Rows[j].Displayed)
					{
						lastCellRectangle = GetCellDisplayRectangle(columnIndex, j, true);
						break;
					}
				}
			}

			// Only displayed rows count toward the height. For rows 3..5 at 22 px each, with row 3
			// scrolled off, the rectangle starts at row 4 and is 44 px tall.
			int height = 0;
			for (int i = combineRowA; i <= combineRowB; i++)
			{
				if (Rows[i].Displayed)
				{
					height += GetCellDisplayRectangle(columnIndex, i, true).Height;
				}
			}

			Rectangle rectangle = new Rectangle(lastCellRectangle.X, lastCellRectangle.Y, lastCellRectangle.Width, height);
			using (SolidBrush background = new SolidBrush(isSelected ? DefaultCellStyle.SelectionBackColor : DefaultCellStyle.BackColor))
				graphics.FillRectangle(background, rectangle);
			graphics.DrawRectangle(pen, rectangle);
			pen.Dispose();

			// Draw text
			if ((Rows[combineRowA].Cells[columnIndex].Value != null) && (columnIndex != 0))
			{
				int combineRowCenter = (combineRowA + combineRowB) / 2;
				if (Rows[combineRowCenter].Displayed)
				{
					var buildString = Rows[combineRowA].Cells[columnIndex].Value.ToString();
					var fontSize = graphics.MeasureString(buildString, DefaultCellStyle.Font);
					SolidBrush brush = new SolidBrush(isSelected ? DefaultCellStyle.SelectionForeColor : DefaultCellStyle.ForeColor);
					// The text is centred horizontally. For a rectangle with X=100 and width 80
					// and a text width of 30.4, the text starts at 140 − 30/2 = 125. Vertically it
					// sits one third of the way down.
					int positionX = rectangle.X + (rectangle.Width / 2);
					positionX -= (int)System.Math.Round((double)fontSize.Width, 0) / 2;

					// 座標
					graphics.DrawString(Rows[combineRowA].Cells[columnIndex].Value.ToString(), DefaultCellStyle.Font, brush, positionX, rectangle.Y + rectangle.Height / 3);
					brush.Dispose();
				}
			}
			graphics.Dispose();
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnPaintGroups(object sender, PaintEventArgs e)
		{
			// The first pass compares column-0 values by ToString(), and a null value ends a run.
			// For the values A,A,A,B,B, row 0 adds [0,1], row 1 extends it to [0,2], row 2 resets,
			// and row 3 adds [3,4].
			groups = new List<int[]>();
			int combineStartRow = -1;
			int combineEndRow = -1;

			// 一番左の列で同じ値が続く行をグループにする
			for (int j = 0; j < RowCount; j++)
			{
				int currentRow = j;
				int nextRow = currentRow + 1;

				if (((currentRow != -1) && (nextRow < RowCount))
					&& (Rows[currentRow].Cells[0].Value != null)
					&& (Rows[nextRow].Cells[0].Value != null)
					&& (Rows[currentRow].Cells[0].Value.ToString() == Rows[nextRow].Cells[0].Value.ToString()))
				{
					if (combineStartRow == -1)
					{
						combineStartRow = currentRow;
						combineEndRow = nextRow;
					}
					else
					{
						combineEndRow = nextRow;
					}



					if (groups.Count == 0)
					{
						groups.Add(new int[2] { combineStartRow, combineEndRow });
					}
					else
					{
						// While a run continues, its start row matches the last group, so that
						// group's end row is moved forward instead of a new group being added.
						if (groups[groups.Count - 1][0] == combineStartRow)
						{
							groups[groups.Count - 1][1] = combineEndRow;
						}
						else
						{
							groups.Add(new int[2] { combineStartRow, combineEndRow });
						}
					}
				}
				else
				{
					combineStartRow = -1;
					combineEndRow = -1;
				}
			}

			// 2列目は、一番左の列のグループ内で同じ値が続くセルを結合して描く
			combineStartRow = -1;
			combineEndRow = -1;
			// The second pass extends a column-1 run only while the values are equal and both rows
			// sit in one column-0 group. The run is drawn when it breaks.
			for (int m = 0; m < RowCount; m++)
			{
				int currentRow = m;
				int nextRow = currentRow + 1;
				if ((currentRow != -1) && (nextRow < RowCount))
				{
					DataGridViewCell currentCell = Rows[currentRow].Cells[1];
					DataGridViewCell nextCell = Rows[nextRow].Cells[1];
					if ((currentCell.Value != null)
						&& (nextCell.Value != null)
						&& (currentCell.Value.ToString() == nextCell.Value.ToString())
						&& IsInGroup(currentRow, nextRow))
					{
						if (combineStartRow == -1)
						{
							combineStartRow = currentRow;
							combineEndRow = nextRow;
						}
						else
						{
							combineEndRow = nextRow;
						}
					}
					else
					{
						// start equals end only when both are −1, so this draws a run only when
						// one is open. The whole block is highlighted if any of its rows is
						// selected.
						if (combineStartRow != combineEndRow)
						{
							DrawCombinedCell(combineStartRow, combineEndRow, 1, IsAnyRowSelected(combineStartRow, combineEndRow, 1));
						}
						combineStartRow = -1;
						combineEndRow = -1;
					}
				}
				else
				{
					// The last row has no next row, so any run still open at the bottom of the
					// grid is drawn here.
					if (combineStartRow != combineEndRow)
					{
						DrawCombinedCell(combineStartRow, combineEndRow, 1, IsAnyRowSelected(combineStartRow, combineEndRow, 1));
					}
				}
			}
		}

		/// <param name="combineRowA"></param>
		/// <param name="combineRowB"></param>
		/// <param name="columnIndex"></param>
		/// <returns></returns>
		private bool IsAnyRowSelected(int combineRowA, int combineRowB, int columnIndex)
		{
			// ORs Rows[i].Selected over the inclusive range combineRowA..combineRowB.
			bool isSelected = false;
			for (int i = combineRowA; i <= combineRowB; i++)
			{
				isSelected |= Rows[i].Selected;
			}
			return isSelected;
		}
        #endregion
    }
}
