/*
 * Edits a two-dimensional double array in a grid whose rows are lists of text cells: a read-only
 * row number in cell 0, followed by one cell per matrix column. SetValue builds the shared source
 * rows from the array, and SetSource regenerates the grid columns and rebinds the grid. The two
 * size text boxes share one handler, which grows or shrinks the rows or columns in source and then
 * calls SetSource again. GetValue parses every value cell back into a new double array, so
 * SetValue must have built source first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using Analytics.Variables;
using NRTE;

namespace Components.WPF.Analytics
{
    /// Variable editor for the real matrix type.
    public partial class MatrixVariableValueEditor : BaseVariableValueEditor
    {
        /// <summary>
        /// Row i is [row number, M[i,0], ..., M[i,Cols-1]] as text, so every value column sits one
        /// index to the right of its matrix column.
        /// </summary>
        private List<List<ValueWrapper<String>>> source;

        // Construct.
        public MatrixVariableValueEditor()
            : base()
        {
            InitializeComponent();
        }

        // Return Type of variable we are editing.
        protected override Type GetEditingType() { return global::Analytics.Types.RealMatrixType; }

        // Set source for data grid.  Set column headers in grid to 0..n again.
        private void SetSource()
        {
            // The columns are rebuilt by hand from the first row's width, because the column count
            // can change after each resize.
            dataGridValues.Columns.Clear();
            dataGridValues.ItemsSource = null;

            if (source != null)
            {
                DataGridTextColumn rowheaders = new DataGridTextColumn();
                rowheaders.Header = "#";
                rowheaders.IsReadOnly = true;
                // The binding path indexes into the row list, so [0].Value shows the row number
                // cell.
                rowheaders.Binding = new Binding(@"[0].Value");
                dataGridValues.Columns.Add(rowheaders);
                int rows = source.Count;
                int cols = 0;
                // The width is taken from the first row only, since every row is built or resized
                // to the same length; with no rows, only the row number column appears.
                if (rows > 0) cols = source[0].Count;

                for (int i = 1; i < cols; i++)
                {
                    DataGridTextColumn c = new DataGridTextColumn();
                    // Headers count matrix columns from 0, while the bindings skip the row number
                    // cell; with 4 cells per row, the headers are #, 0, 1, 2, bound to [0], [1],
                    // [2], [3].
                    c.Header = (i - 1).ToString();
                    c.IsReadOnly = false;
                    c.Binding = new Binding(@"[" + i.ToString() + "].Value");
                    dataGridValues.Columns.Add(c);
                }

                dataGridValues.ItemsSource = source;
                dataGridValues.CanUserAddRows = false;
            }
        }

        // Set the value being edited.
        protected override void SetValue(Object x)
        {
            // Anything other than a double[,] leaves source and the grid as they were.
            double[,] M = x as double[,];

            if (M != null)
            {
                int Rows = M.GetLength(0);
                int Cols = M.GetLength(1);

                source = new List<List<ValueWrapper<String>>>();

                for (int i = 0; i < Rows; i++)
                {
                    ValueWrapper<String> rownum = new ValueWrapper<String>(); rownum.Value = i.ToString();

                    List<ValueWrapper<String>> row =
                        new List<ValueWrapper<String>>(new ValueWrapper<String>[] { rownum });

                    for (int j = 0; j < Cols; j++)
                    {
                        ValueWrapper<String> coleach = new ValueWrapper<String>(); coleach.Value = M[i, j].ToString();
                        row.Add(coleach);
                    }
                    source.Add(row);
                }

                SetSource();

                textBoxRowCount.Text = Rows.ToString();
                textBoxColCount.Text = Cols.ToString();
                haschanged = true;
            }
        }

        // Get the grid values back out to the variable
        protected override Object GetValue()
        {
            int RowCount = source.Count;
            int ColCount = 0;

            if (RowCount > 0)
            {
                // Subtracting one drops the row number cell; with no rows, the result is a 0 by 0
                // array.
                ColCount = source[0].Count - 1;
            }

            double[,] v = new double[RowCount, ColCount];

            for (int Row = 0; Row < RowCount; Row++)
            {
                for (int Col = 0; Col < ColCount; Col++)
                {
                    Object value1 = source[Row][Col + 1].Value;

                    double value;
                    if (value1 is String)
                    {
                        // Text that is not a number in the current culture makes Double.Parse
                        // throw a FormatException.
                        value = Double.Parse(value1 as String);

                    }
                    else
                    {
                        value = (Double) value1;
                    }

                    v[Row, Col] = value;
                }
            }

            return v;
        }

        // Text changed - update the contents.
        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            int newlen;
            TextBox tb = sender as TextBox;
            String text = tb.Text;
            // The box's Tag tells the two boxes apart: 1 selects rows and any other integer
            // selects columns; a Tag that is not integer text makes Int32.Parse throw.
            int Rowsorcols = Int32.Parse(tb.Tag.ToString());

            if (Int32.TryParse(text, out newlen) && newlen > 0 && source != null)
            {
                int curnum1 = source.Count;

                int curnumcols = 0;

                // The current column count excludes the row number cell; it stays 0 when there are
                // no rows, so rows added then carry no value cells.
                if (curnum1 > 0) curnumcols = source[0].Count - 1;

                int curnum;
                if (Rowsorcols == 1) curnum = curnum1;
                else curnum = curnumcols;

                if (newlen != curnum)
                {
                    if (Rowsorcols == 1)
                    {
                        if (newlen < curnum)
                        {
                            // Whole rows are removed from the end backwards so the indices stay
                            // valid.
                            for (int i = curnum - 1; i >= newlen; i--) source.RemoveAt(i);
                        }
                        else
                        {
                            for (int i = curnum; i < newlen; i++)
                            {
                                ValueWrapper<String> rownum = new ValueWrapper<String>(); rownum.Value = i.ToString();
                                List<ValueWrapper<String>> newrow =
                                    new List<ValueWrapper<String>>(new ValueWrapper<String>[] { rownum });
                                // Each new row gets the next row number and a zero in every
                                // existing column.
                                for (int j = 0; j < curnumcols; j++)
                                {
                                    ValueWrapper<String> Z = new ValueWrapper<String>(); Z.Value = 0.0.ToString();
                                    newrow.Add(Z);
                                }
                                source.Add(newrow);
                            }
                        }
                    }
                    else
                    {
                        if (newlen < curnum)
                        {
                            // Value column k sits at index k+1, so j runs from curnum down to
                            // newlen+1; going from 4 to 2 columns removes indices 4 and 3 from
                            // each row, keeping the row number and two values.
                            for (int i = 0; i < curnum1; i++)
                            {
                                for (int j = curnum; j > newlen; j--)
                                   source[i].RemoveAt(j);
                            }
                        }
                        else
                        {
                            // Zero cells are appended to every row; with no rows, source is left
                            // unchanged and only the row number column is shown.
                            for (int i = 0; i < curnum1; i++)
                            {
                                for (int j = curnum; j < newlen; j++)
                                {
                                    ValueWrapper<String> Z = new ValueWrapper<String>(); Z.Value = 0.0.ToString();
                                    source[i].Add(Z);
                                }
                            }
                        }
                    }

                    // SetSource rebuilds the columns for the new width and rebinds the grid, which
                    // does not track changes to the plain List on its own.
                    SetSource();
                    haschanged = true;
                }

            }
        }
    }
}
