using System;
using System.Windows.Forms;
using DSSaveEditor;

namespace CheatGrid
{
    /// <summary>
    /// Shows cheats in a grid whose text cells are CustomDataGridViewTextBoxCells. Clicking the
    /// List cheat's cell opens the chooser for its names.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var grid = new DataGridView { Dock = DockStyle.Fill, EditMode = DataGridViewEditMode.EditOnEnter, AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "On" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Cheat", Width = 300, CellTemplate = new CustomDataGridViewTextBoxCell() });

            var infiniteHp = new CheatItem("1", "Infinite HP", "");
            infiniteHp.CheatCodes.Add(new CheatCode(CodeType.Plain, "0200A000 000003E7"));
            var startItem = new CheatItem("2", "Start item", "");
            var itemCode = new CheatCode(CodeType.List, "0200B000 000000XX");
            itemCode.ListValues.AddRange(new[] { "Potion", "Ether", "Elixir" });
            startItem.CheatCodes.Add(itemCode);

            foreach (var cheat in new[] { infiniteHp, startItem })
            {
                int row = grid.Rows.Add(false, cheat.Description);
                grid.Rows[row].Cells[1].Tag = cheat;
            }

            var panel = new Panel { Dock = DockStyle.Fill };
            panel.Controls.Add(grid);
            var form = new Form { Text = "Cheats", Width = 480, Height = 200 };
            form.Controls.Add(panel);
            Application.Run(form);
        }
    }
}
