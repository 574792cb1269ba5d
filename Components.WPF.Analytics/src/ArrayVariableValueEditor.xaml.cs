/*
 * Edits a one-dimensional double array as a two-column grid of text cells, with one row per
 * element holding its index and its value. SetValue turns the array into the shared source rows
 * and binds them to the grid. The length text box handler trims or pads those same rows, and
 * GetValue parses the value cells back into a new double array. SetValue must have received a
 * double array before GetValue runs, because source is only created there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Analytics.Variables;
using NRTE;

namespace Components.WPF.Analytics
{
    /// Variable editor for the real array type.
    public partial class ArrayVariableValueEditor : BaseVariableValueEditor
    {
        /// <summary>
        /// Each inner list has two cells: [0] holds the element index and [1] the element value,
        /// both as text.
        /// </summary>
        private List<List<ValueWrapper<String>>> source;

        // Construct.
        public ArrayVariableValueEditor()
            : base()
        {
            InitializeComponent();
        }

        // Return Type of variable we are editing.
        protected override Type GetEditingType() { return global::Analytics.Types.RealArrayType; }

        // Set the value being edited.
        protected override void SetValue(Object x)
        {
            // Because the grid is unbound first, an input that is not a double array leaves the
            // grid empty, while source keeps whatever rows it held before.
            dataGridValues.ItemsSource = null;

            double[] M = x as double[];

            if (M != null)
            {
                source = new List<List<ValueWrapper<String>>>();

                int Len = M.Length;

                for (int i = 0; i < Len; i++)
                {
                    ValueWrapper<String> A = new ValueWrapper<String>(); A.Value = i.ToString();
                    ValueWrapper<String> S = new ValueWrapper<String>(); S.Value = M[i].ToString();
                    source.Add(new List<ValueWrapper<String>>(new ValueWrapper<String>[] { A, S }));
                }
                dataGridValues.ItemsSource = source;
                // Rows are added or removed only through the length box, so the index cells stay
                // numbered 0 to n-1.
                dataGridValues.CanUserAddRows = false;
                textBoxLength.Text = Len.ToString();
                haschanged = true;
            }
        }

        // Get the grid values back out to the variable
        protected override Object GetValue()
        {
           int RowCount = source.Count;

            double[] v = new double[RowCount];

            for (int Row = 0; Row < RowCount; Row++)
            {
                Object value1 = source[Row][1].Value;

                double value;
                // Text that is not a number in the current culture makes Double.Parse throw a
                // FormatException; SetValue's ToString uses the same culture, so unedited values
                // round-trip.
                if (value1 is String)
                {
                    value = Double.Parse(value1 as String);

                }
                else
                {
                    value = (Double) value1;
                }

                v[Row] = value;
            }

            return v;
        }

        // Text changed - update the contents.
        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            int newlen;

            // Zero, negative or non-numeric lengths are ignored, and so are edits made before
            // SetValue has built source.
            if (Int32.TryParse(textBoxLength.Text,out newlen) && newlen > 0 && source != null)
            {
                if (newlen != source.Count)
                {
                    // The source is a plain List, which raises no change notifications, so the
                    // grid is unbound here and rebound afterwards to make it re-read the rows.
                    dataGridValues.ItemsSource = null;
                    int curnum = source.Count;

                    if (newlen < curnum)
                    {
                        // Rows are removed from the end backwards so the indices stay valid; for
                        // example, going from 5 to 3 removes rows 4 and 3.
                        for (int i=curnum-1;i>=newlen;i--) source.RemoveAt(i);
                    }
                    else
                    {
                        for (int i=curnum;i<newlen;i++)
                        {
                            ValueWrapper<String> A = new ValueWrapper<String>(); A.Value = i.ToString();
                            // New rows continue the index numbering and start at zero; for
                            // example, going from 3 to 5 adds rows 3 and 4 with value "0".
                            ValueWrapper<String> S = new ValueWrapper<String>(); S.Value = 0.0.ToString();
                            source.Add(new List<ValueWrapper<String>>(new ValueWrapper<String>[] { A, S }));
                        }
                    }
                    dataGridValues.ItemsSource = source;
                    haschanged = true;
                }
            }
        }
    }
}
