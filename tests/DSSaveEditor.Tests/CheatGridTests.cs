using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DSSaveEditor.Tests
{
    public class CheatGridTests
    {
        static DataGridView ShowGrid(CheatItem cheat)
        {
            var grid = new DataGridView { Dock = DockStyle.Fill, EditMode = DataGridViewEditMode.EditOnEnter, AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewCheckBoxColumn());
            grid.Columns.Add(new DataGridViewTextBoxColumn { Width = 200, CellTemplate = new CustomDataGridViewTextBoxCell() });
            grid.Rows.Add(false, cheat.Description);
            grid.Rows[0].Cells[1].Tag = cheat;
            var panel = new Panel { Dock = DockStyle.Fill };
            panel.Controls.Add(grid);
            var form = new Form { Width = 400, Height = 200 };
            form.Controls.Add(panel);
            form.Show();
            grid.CurrentCell = grid.Rows[0].Cells[1];
            Pump(() => grid.IsCurrentCellInEditMode && grid.EditingControl.Controls.Count > 0);
            return grid;
        }

        static void Pump(Func<bool> done)
        {
            for (var until = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < until; )
                Application.DoEvents();
        }

        [Fact]
        public void EditedTextStaysInTheCell()
        {
            var cheat = new CheatItem("1", "Infinite HP", "");
            cheat.CheatCodes.Add(new CheatCode(CodeType.Plain, "0200A000 000003E7"));
            var grid = ShowGrid(cheat);

            var innerBox = grid.EditingControl.Controls[0].Controls.OfType<TextBox>().Single();
            Pump(() => innerBox.Focused);
            innerBox.Text = "Max HP";
            grid.EndEdit();

            Assert.Equal("Max HP", grid.Rows[0].Cells[1].Value);
            grid.FindForm().Close();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ListCheatOpensTheChooser(bool ok)
        {
            var cheat = new CheatItem("2", "Start item", "");
            cheat.CheatCodes.Add(new CheatCode(CodeType.List, "0200B000 000000XX"));
            cheat.CheatCodes[0].ListValues.AddRange(new[] { "Potion", "Ether" });
            string[] offered = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var chooser = Application.OpenForms.OfType<ChooseCheatName>().FirstOrDefault();
                if (chooser == null || !chooser.Visible)
                    return;
                timer.Stop();
                var names = chooser.Controls.OfType<ListBox>().Single();
                offered = names.Items.Cast<string>().ToArray();
                names.SelectedItem = "Ether";
                ((Button)(ok ? chooser.AcceptButton : chooser.CancelButton)).PerformClick();
            };
            timer.Start();

            var grid = ShowGrid(cheat);
            Pump(() => offered != null && !Application.OpenForms.OfType<ChooseCheatName>().Any());

            Assert.Equal(new[] { "Potion", "Ether" }, offered);
            Assert.Equal(ok, grid.Rows[0].Cells[0].Value);
            grid.EndEdit();
            Assert.Equal(ok ? "Ether" : "Start item", grid.Rows[0].Cells[1].Value);
            grid.FindForm().Close();
        }
    }
}
