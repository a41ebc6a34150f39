/*
 * Replaces a grid cell's plain edit box with a borderless TextBox nested in a container inside the
 * grid's editing control, sized to the cell and focused once initialization returns.
 * InitializeEditingControl and DetachEditingControl run as a pair: the first adds the
 * EditingControlShowing handler and builds the inner box, the second removes the handler, writes
 * the box's text back to the cell and clears the container. Entering the box tints the surrounding
 * controls red and, for cheats whose first code is a list, lets the user pick a value from a
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DSSaveEditor
{
    public class CustomDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        Brush lightRed;

        /// <summary>
        /// Inner edit box, assigned only when the editing control had no child controls at init;
        /// while it is null the sizing, focus and write-back steps are skipped.
        /// </summary>
        private TextBox textBox;

        public CustomDataGridViewTextBoxCell()
        {
            lightRed = new SolidBrush(Color.FromArgb(255, 128, 128));

            InitializeComponent();
        }

        public new virtual void Dispose()
        {
            base.Dispose();
            lightRed.Dispose();
        }
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        public override void DetachEditingControl()
        {
            // The handler added when editing began is removed, so edits don't pile up handlers.
            DataGridView.EditingControlShowing -= DataGridView_EditingControlShowing;
            // With no inner box the handler is still removed, but nothing is written back.
            if (textBox == null)
                return;
            // The editing control gets the inner text before the base detach. The cell value is
            // set after it. The hosted container is then cleared, through the control held from
            // before the detach, so the next edit builds a new one.
            Control editingControl = DataGridView.EditingControl;
            editingControl.Text = textBox.Text;
            base.DetachEditingControl();
            DataGridView.CurrentCell.Value = textBox.Text;

            editingControl.Controls.Clear();
        }


        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            DataGridView.EditingControlShowing += DataGridView_EditingControlShowing;

            DataGridView.EditingControl.Height = 28;

            (DataGridView.EditingControl as DataGridViewTextBoxEditingControl).BorderStyle = BorderStyle.None;

            // Children are cleared on detach, so each edit normally starts here with a fresh
            // container and box.
            if (DataGridView.EditingControl.Controls.Count == 0)
            {
                textBox = new TextBox
                {
                    BorderStyle = BorderStyle.None,
                    Location = new System.Drawing.Point(1, 1),
                    Anchor = (AnchorStyles.Bottom | AnchorStyles.Left)
                    | AnchorStyles.Right
                    | AnchorStyles.Top
                };

                Control container = new ContainerControl
                {
                    Dock = DockStyle.Fill
                };

                container.Controls.Add(textBox);
                DataGridView.EditingControl.Controls.Add(container);

                // Interpolation turns a null cell value into an empty string.
                textBox.Text = $"{this.DataGridView.CurrentCell.Value}";
                textBox.Enter += CustomDataGridViewTextBoxCell_Enter;
                textBox.Leave += CustomDataGridViewTextBoxCell_Leave;
            }

            DefaultBorderColor = SystemColors.ControlDark;
            FocusedBorderColor = Color.Red;

            DataGridView.EditingControl.BackColor = DefaultBorderColor;
            
            // The editing control is 10 pixels narrower than the cell and 20 high; for a 200-pixel
            // cell it is 190 by 20, and the inner box below is 190 by 18 at (1,1).
            this.DataGridView.EditingControl.MinimumSize = new System.Drawing.Size(this.DataGridView.CurrentCell.Size.Width - 10, 20);
            this.DataGridView.EditingControl.Width = this.DataGridView.CurrentCell.Size.Width - 10;
            this.DataGridView.EditingControl.Height = 20;

            if (this.textBox == null)
                return;

            this.textBox.MaximumSize = new System.Drawing.Size(this.DataGridView.CurrentCell.Size.Width - 10, DataGridView.EditingControl.Size.Height - 2);
            this.textBox.MinimumSize = new System.Drawing.Size(this.DataGridView.CurrentCell.Size.Width - 10, DataGridView.EditingControl.Size.Height - 2);
            this.textBox.Size = new System.Drawing.Size(this.DataGridView.CurrentCell.Size.Width - 10, DataGridView.EditingControl.Size.Height - 2);

            DataGridView.InvalidateRow(this.DataGridView.CurrentRow.Index);

            // BeginInvoke queues the focus call so it runs after this method returns; focusing
            // raises Enter, which may open the list dialog.
            textBox.BeginInvoke((MethodInvoker)delegate { textBox.Focus(); });
        }

        /// <summary>
        /// Writes the text to the cell as soon as focus leaves, independent of detach.
        /// </summary>
        private void CustomDataGridViewTextBoxCell_Leave(object sender, EventArgs e)
        {
            DataGridView.CurrentCell.Value = textBox.Text;
        }

        public Color DefaultBorderColor { get; set; }
        public Color FocusedBorderColor { get; set; }

        private void CustomDataGridViewTextBoxCell_Enter(object sender, EventArgs e)
        {
            if (textBox != null)
            {
                // The box's parent is the container and its grandparent the editing control, which
                // turns red; the control hosting the editing control gets light red.
                textBox.Parent.Parent.BackColor = Color.Red;
                DataGridView.EditingControl.Parent.BackColor = Color.FromArgb(255, 127, 127);
            }

            // Expects the current cell's Tag to be a CheatItem with at least one code; only the
            // first code's type picks the list path.
            CheatItem tag = DataGridView.CurrentCell.Tag as CheatItem;

            if (tag.CheatCodes[0].CodeType == CodeType.List)
            {
                DataGridView.EditingControl.Parent.BackColor = Color.FromArgb(255, 128, 128);
                var values = tag.CheatCodes[0].ListValues;
                ChooseCheatName ccn = new ChooseCheatName(tag.Description, values);
                // The dialog's owner is the grid's grandparent when that is a Form; on OK the pick
                // goes to the sender, the editing control and the inner box.
                if (ccn.ShowDialog(DataGridView.Parent.Parent as Form) == DialogResult.OK)
                {
                    (sender as TextBox).Text = ccn.SelectedCheat;
                    this.DataGridView.EditingControl.Text = ccn.SelectedCheat;
                    textBox.Text = ccn.SelectedCheat;
                    // Sets the first cell of the row to true once a value is chosen.
                    DataGridView.Rows[DataGridView.CurrentCell.RowIndex].Cells[0].Value = true;
                }
            }
        }



        /// <summary>
        /// Repaints the editing control each time the grid shows it.
        /// </summary>
        private void DataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.Invalidate();
        }
        private void EditingControl_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(Pens.Gray, (sender as TextBox).Bounds);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
    }
}
