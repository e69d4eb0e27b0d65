/*
 * Pastes tab-separated clipboard text into a DataGridView, starting at the top-left cell of the
 * current selection. DataGridViewPaste turns CRLF into LF and measures the block: columns are the
 * tabs in the first line plus one, and rows are the newlines plus one. It then picks one of four
 * routines by that shape. Each routine walks the text with Paste, which cuts out one field and
 * hands it to Paste_Check, the only place a cell value is written. For example "a\tb\r\nc\td"
 * becomes "a\tb\nc\td" (length 7), is sized 2×2 and goes to the n×n routine.
 */
using System;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public class DataGridViewPasteClass
    {
        public static void DataGridViewPaste(DataGridView dgv)
        {
            string copiedText = Clipboard.GetText();

            // After this step every row ends in a single '\n', so the counting loop and the field
            // scans only need to test that one character.
            copiedText = copiedText.Replace("\r\n", "\n");

            int len = copiedText.Length;

            int sizeX = 0;
            int sizeY = 0;

            for (int i = 0; i < len; i++)
            {
                // Columns come from the first line only, so later lines with more or fewer tabs
                // don't change the block width.
                if (sizeY == 0 && copiedText[i] == '\t')
                    sizeX++;

                if (copiedText[i] == '\n')
                    sizeY++;
            }

            // The counts so far are separators, so one is added to get fields. A trailing newline
            // counts as a further, empty row, so "x\n" is sized 1×2 and takes the column path.
            sizeX++;
            sizeY++;

            if (sizeX == 1 && sizeY == 1)
            {
                DataGridViewPaste_1x1(dgv, len, copiedText);
            }
            else if (sizeX == 1)
            {
                DataGridViewPaste_nx1(dgv, len, sizeY, copiedText);
            }
            else if (sizeY == 1)
            {
                DataGridViewPaste_1xn(dgv, len, sizeX, copiedText);
            }
            else
            {
                DataGridViewPaste_nxn(dgv, len, sizeX, sizeY, copiedText);
            }

        }

        /// <summary>
        /// Reads the field that starts at pos, stopping at a tab, newline or NUL, and returns its
        /// length; callers add one to step over the separator. With "a\tb\nc\td" and pos 0 it
        /// returns 1 after writing "a", so the next field starts at 2. A field that falls outside
        /// the grid's rows or columns is consumed but not written.
        /// </summary>
        static private int Paste(DataGridView dgv, int len, int pos, int x, int y, string st)
        {
            string s;
            int i = 0;

            for (; i < len - pos; i++)
            {
                if (st[pos + i] == '\t' ||
                    st[pos + i] == '\n' ||
                    st[pos + i] == 0x00)
                    break;
            }

            s = st.Substring(pos, i);

            if (y < dgv.RowCount && x < dgv.ColumnCount)
            {
                Paste_Check(dgv, x, y, s);
            }

            return i;
        }

        /// <summary>
        /// x and y here are the block's column and row counts. The start is the smallest column and
        /// row index among the selected cells, and the loop runs until every character of st has
        /// been consumed.
        /// </summary>
        static private void DataGridViewPaste_nxn(DataGridView dgv, int len, int x, int y, string st)
        {
            // Starting at the counts means any selected cell lowers them. With no selection they
            // stay out of range, and Paste drops every field.
            int start_x = dgv.ColumnCount;
            int start_y = dgv.RowCount;

            foreach (DataGridViewCell c in dgv.SelectedCells)
            {
                if (start_x > c.ColumnIndex)
                    start_x = c.ColumnIndex;
                if (start_y > c.RowIndex)
                    start_y = c.RowIndex;
            }

            int pos = 0;
            int dx = 0, dy = 0;
            int invCount = 0;
            do
            {
                int sx = start_x + dx;
                int sy = start_y + dy;

                // The bounds test comes first so Columns is never indexed past its end; past the
                // right edge the field is still consumed. A hidden column takes no field and is
                // counted in invCount instead.
                if (sx >= dgv.ColumnCount || dgv.Columns[sx].Visible == true)
                {
                    int tmpPos = Paste(dgv, len, pos, sx, sy, st);
                    pos += tmpPos + 1;
                }
                else
                {
                    invCount++;
                }

                // dx minus invCount is the number of visible columns already filled in this row.
                // With x = 2 and column 1 hidden, column 0 is written and column 1 is skipped
                // (invCount 1). Column 2 is written next, dx - invCount reaches 1, and the next
                // row begins at dx 0.
                if (dx - invCount < x - 1)
                {
                    dx++;
                }
                else
                {
                    dx = 0;
                    dy++;
                    invCount = 0;
                }
            } while (pos < len);
        }

        /// <summary>
        /// A single column of values is written down from the top selected row into every column
        /// from the leftmost to the rightmost selected cell. st is re-read from position 0 for each
        /// column, and hidden columns are not skipped here.
        /// </summary>
        static private void DataGridViewPaste_nx1(DataGridView dgv, int len, int y, string st)
        {
            int start_x = dgv.ColumnCount;
            int start_y = dgv.RowCount;
            // Starting at -1 keeps the column loop from running when nothing is selected.
            int end_x = -1;

            foreach (DataGridViewCell c in dgv.SelectedCells)
            {
                if (start_x > c.ColumnIndex)
                    start_x = c.ColumnIndex;

                if (start_y > c.RowIndex)
                    start_y = c.RowIndex;

                if (end_x < c.ColumnIndex)
                    end_x = c.ColumnIndex;
            }

            for (int i = start_x; i <= end_x; i++)
            {
                int pos = 0;
                int ny = 0;

                do
                {
                    int x = i;
                    int ty = start_y + ny;
                    int tmpPos = Paste(dgv, len, pos, x, ty, st);
                    ny++;
                    pos += tmpPos + 1;
                } while (pos < len);
            }
        }

        /// <summary>
        /// A single row of values is written across from the leftmost selected column into every
        /// row from the top to the bottom selected cell. Hidden columns are skipped as in the n×n
        /// routine.
        /// </summary>
        static private void DataGridViewPaste_1xn(DataGridView dgv, int len, int x, string st)
        {
            int start_x = dgv.ColumnCount;
            int start_y = dgv.RowCount;
            int end_y = -1;

            foreach (DataGridViewCell c in dgv.SelectedCells)
            {
                if (start_x > c.ColumnIndex)
                    start_x = c.ColumnIndex;
                if (start_y > c.RowIndex)
                    start_y = c.RowIndex;
                if (end_y < c.RowIndex)
                    end_y = c.RowIndex;
            }

            for (int i = start_y; i <= end_y; i++)
            {
                int pos = 0;
                int nx = 0;
                int invCount = 0;

                do
                {
                    int tx = start_x + nx;
                    int ty = i;

                    if (tx >= dgv.ColumnCount || dgv.Columns[tx].Visible == true)
                    {
                        int tmpPos = Paste(dgv, len, pos, tx, ty, st);
                        pos += tmpPos + 1;
                    }
                    else
                        invCount++;

                    // nx only moves on while fewer than x visible columns have been filled. For a
                    // one-line text, pos reaches len on the x-th field, which ends the row.
                    if ((nx - invCount) < x - 1)
                        nx++;
                } while (pos < len);
            }
        }

        /// <summary>
        /// The whole clipboard text goes into every selected cell, wherever those cells are.
        /// </summary>
        static private void DataGridViewPaste_1x1(DataGridView dgv, int len, string st)
        {
            foreach (DataGridViewCell c in dgv.SelectedCells)
            {
                int x = c.ColumnIndex;
                int y = c.RowIndex;
                Paste_Check(dgv, x, y, st);
            }
        }

        /// <summary>
        /// Writes text to cell (x, y) only if it suits the cell. Link cells are never written, and
        /// combo-box cells take only text found in their Items. Check-box cells take only "true" or
        /// "false" in any letter case, and other cells are written only when not read-only.
        /// </summary>
        static private void Paste_Check(DataGridView dgv, int x, int y, string text)
        {
            if (dgv[x, y] is DataGridViewLinkCell)
            {
                return;
            }

            if (dgv[x, y] is DataGridViewComboBoxCell)
            {
                // IndexOf matches whole items, so text that differs from every item, even only in
                // letter case, is ignored.
                if (((DataGridViewComboBoxCell)dgv.Rows[y].Cells[x]).Items.IndexOf(text) == -1)
                {
                    return;
                }
                dgv.Rows[y].Cells[x].Value = (string)text;
            }
            else if (dgv[x, y] is DataGridViewCheckBoxCell)
            {
                dgv.BeginEdit(false);

                if (string.Compare(text, "true", true) != 0 && string.Compare(text, "false", true) != 0)
                {
                    return;
                }
                dgv.Rows[y].Cells[x].Value = (string)text;
                dgv.EndEdit();
            }
            else
            {
                if (dgv[x, y].ReadOnly)
                    return;

                dgv.Rows[y].Cells[x].Value = (string)text;
            }
        }

    }
}
