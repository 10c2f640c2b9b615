/*
 * Tests the parameter-setting page against a simulated drive. Choosing a group in listBox1 fills
 * dataGridSetting with one row per register, and column 4 takes new values. button17 reads values
 * from the drive and button18 downloads them to it. Each test builds its own Bench in a using
 * block and connects where the link is needed. It then checks the grid, the note box, the recorded
 * messages and the drive's registers.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace STEP.Tests
{
    /// <summary>
    /// Tests in the xUnit collection "line" never run in parallel with each other, so classes
    /// sharing it cannot overlap.
    /// </summary>
    [Collection("line")]
    public class ParaSetTests
    {
        /// <summary>
        /// Reads column 0 of every row, which holds the register address as text; a group with no
        /// rows gives an empty array.
        /// </summary>
        static string[] Addresses(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
        }

        /// <summary>
        /// Switches to the parameter tab before picking the group, then pumps messages so the grid
        /// is refilled before the caller reads it.
        /// </summary>
        static void OpenGroup(Bench b, int group)
        {
            b.Get<TabControl>("TabPage").SelectedTab = b.Get<TabPage>("Page_ParaSet");
            b.Get<ListBox>("listBox1").SelectedIndex = group;
            b.Pump(50);
        }

        /// <summary>
        /// Types into column 4 the way a user would, so the grid's own checks run on EndEdit; a
        /// rejected value leaves the cell as it was.
        /// </summary>
        static void Edit(Bench b, int row, string text)
        {
            DataGridView grid = b.Get<DataGridView>("dataGridSetting");
            grid.CurrentCell = grid[4, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
            b.Pump(50);
        }

        [Fact]
        public void GroupsFollowTheModel()
        {
            using (Bench b = new Bench())
            {
                DataGridView grid = b.Get<DataGridView>("dataGridSetting");
                ListBox groups = b.Get<ListBox>("listBox1");
                TextBox note = b.Get<TextBox>("PrarNote");
                groups.SelectedIndex = 2;
                Assert.Equal(new[] { "220", "221" }, Addresses(grid));
                // Entering a cell fills the note box, and the group switch that follows must clear
                // it again, as the empty-text check shows.
                b.Call("dataGridSetting_CellEnter", grid, new DataGridViewCellEventArgs(4, 0));
                // For model index 0, group 2 lists 220 and 221 while group 6 is empty.
                groups.SelectedIndex = 6;
                Assert.Empty(Addresses(grid));
                Assert.Equal("", note.Text);

                // Changing the model swaps the two cases: group 6 now gives 240 to 242 and group 2
                // is empty.
                b.Get<ComboBox>("DeviceID").SelectedIndex = 5;
                groups.SelectedIndex = 6;
                Assert.Equal(new[] { "240", "241", "242" }, Addresses(grid));
                b.Call("dataGridSetting_CellEnter", grid, new DataGridViewCellEventArgs(4, 0));
                groups.SelectedIndex = 2;
                Assert.Empty(Addresses(grid));
                Assert.Equal("", note.Text);
            }
        }

        [Fact]
        public void RowsShowTheDriveValuesAndEnteringARowShowsItsNote()
        {
            using (Bench b = new Bench())
            {
                // Set before Connect so the value is already on the drive when the grid reads it.
                b.Drive.Registers[299] = 57600;
                b.Connect();
                OpenGroup(b, 5);
                DataGridView grid = b.Get<DataGridView>("dataGridSetting");
                // Edits row 1, then switches to group 0 and back to group 5, to show that the
                // pending value survives a group change.
                Edit(b, 1, "9600");
                b.Get<ListBox>("listBox1").SelectedIndex = 0;
                b.Get<ListBox>("listBox1").SelectedIndex = 5;
                // Columns run address, name, range, drive value, new value and note; 57600 comes
                // from register 299 and 9600 from the edit.
                Assert.Equal(new[] { "299", "波特率", "4800bps～115200bps", "57600", "9600", "4800、9600、14400、19200、38400、57600或115200" },
                    grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value));
                // Yellow marks a new value that differs from the drive's; row 0 was not edited and
                // stays white.
                Assert.Equal(Color.Yellow, grid[4, 1].Style.BackColor);
                Assert.Equal(Color.White, grid[4, 0].Style.BackColor);
                Assert.Equal("1～250", grid[2, 0].Value);
                // The note box shows the column 5 text of whichever row was entered.
                b.Call("dataGridSetting_CellEnter", grid, new DataGridViewCellEventArgs(4, 1));
                Assert.Equal("4800、9600、14400、19200、38400、57600或115200", b.Get<TextBox>("PrarNote").Text);
                b.Call("dataGridSetting_CellEnter", grid, new DataGridViewCellEventArgs(4, 0));
                Assert.Equal("RS-485通讯站号", b.Get<TextBox>("PrarNote").Text);
            }
        }

        [Fact]
        public void EditsAreCheckedAndChangesAreYellow()
        {
            using (Bench b = new Bench())
            {
                b.Connect();
                OpenGroup(b, 5);
                DataGridView grid = b.Get<DataGridView>("dataGridSetting");
                Edit(b, 1, "9600");
                Assert.Equal("9600", grid[4, 1].Value);
                Assert.Equal(Color.Yellow, grid[4, 1].Style.BackColor);
                // Each rejected edit adds one message and keeps the last accepted 9600: 200000 is
                // above 115200, 12345 is in range but not a standard baud rate, and abc is not a
                // number.
                Edit(b, 1, "200000");
                Assert.Equal("参数范围：4800 ～ 115200", b.Messages.Last());
                Assert.Equal("9600", grid[4, 1].Value);
                Edit(b, 1, "12345");
                Assert.Equal("通信波特率必须设定为标准值！", b.Messages.Last());
                Assert.Equal("9600", grid[4, 1].Value);
                Edit(b, 1, "abc");
                Assert.Equal("请输入有效的数字！", b.Messages.Last());
                Assert.Equal("9600", grid[4, 1].Value);
                // Exactly three messages, so the accepted edits raised none.
                Assert.Equal(3, b.Messages.Count);
                Edit(b, 1, "19200");
                // The test expects 19200 to turn the cell back to white.
                Assert.Equal(Color.White, grid[4, 1].Style.BackColor);
                // 250 is the upper end of row 0's 1～250 range, so it is accepted without a
                // message.
                Edit(b, 0, "250");
                Assert.Equal("250", grid[4, 0].Value);
                Assert.Equal(3, b.Messages.Count);

                grid.BeginEdit(true);
                foreach (char key in "a5")
                {
                    KeyPressEventArgs press = new KeyPressEventArgs(key);
                    // OnKeyPress is protected, so reflection raises KeyPress on the editing
                    // control; the letter must be marked handled and the digit let through.
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid.EditingControl, new object[] { press });
                    Assert.Equal(key == 'a', press.Handled);
                }
                // Ends the edit without committing anything.
                grid.CancelEdit();
            }
        }

        [Fact]
        public void ReadParametersNeedsTheLinkAndShowsTheDrive()
        {
            using (Bench b = new Bench())
            {
                // Without Connect the read is refused with a single message.
                b.Click("button17");
                Assert.Equal(new[] { "设备未连接！" }, b.Messages);
                b.Connect();
                b.Drive.Registers[162] = 1600;
                // Register 299 holds the low word and 300 the high word, read back as one value:
                // 49664 + 1 × 65536 = 115200.
                b.Drive.Registers[299] = 49664;
                b.Drive.Registers[300] = 1;
                OpenGroup(b, 0);
                b.Click("button17");
                DataGridView grid = b.Get<DataGridView>("dataGridSetting");
                // Row 2 of group 0 is register 162, so its drive column shows 1600.
                Assert.Equal("1600", grid[3, 2].Value);
                b.Get<ListBox>("listBox1").SelectedIndex = 5;
                Assert.Equal("115200", grid[3, 1].Value);
                // Only the not-connected message remains, so a successful read adds none.
                Assert.Single(b.Messages);
            }
        }

        [Fact]
        public void DownloadWritesTheChangedValues()
        {
            using (Bench b = new Bench())
            {
                b.Click("button18");
                Assert.Equal(new[] { "设备未连接！" }, b.Messages);
                b.Connect();
                OpenGroup(b, 0);
                // The two edits are in different groups, so one download must write pending values
                // from both groups.
                Edit(b, 2, "1600");
                b.Get<ListBox>("listBox1").SelectedIndex = 5;
                Edit(b, 1, "115200");
                b.Click("button18");
                Assert.Equal("参数下载成功！", b.Messages.Last());
                Assert.Equal(1600, b.Drive.Registers[162]);
                // 115200 is split into 49664 in the low register and 1 in the high one.
                Assert.Equal(49664, b.Drive.Registers[299]);
                Assert.Equal(1, b.Drive.Registers[300]);
                // Writes is searched as text; the unchanged neighbours 163 and 298 must not appear
                // in it.
                Assert.DoesNotContain("write 163", b.Writes);
                Assert.DoesNotContain("write 298", b.Writes);
                DataGridView grid = b.Get<DataGridView>("dataGridSetting");
                // After the download the drive column takes the new value and the yellow mark is
                // cleared.
                Assert.Equal("115200", grid[3, 1].Value);
                Assert.Equal(Color.White, grid[4, 1].Style.BackColor);
            }
        }
    }
}
