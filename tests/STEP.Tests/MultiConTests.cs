/*
 * Tests the multi-segment program page of Form1. The tests enter rows into the 64-row MCdataView
 * grid and edit them through its right-click menu (copy, paste, cut, delete, insert). They check
 * and write the program to the drive, read it back, and export and import it as a file. They also
 * check the position, segment and run state the page shows from polled registers. The helpers act
 * as a user does through the form's own handlers: Enter chooses each row's function through
 * MCdataView_CellEndEdit before it fills the parameters, Menu opens the context menu by a
 * simulated right-click, and Rows prints the grid back as short text for the asserts to compare.
 * Column 0 holds the segment number, column 1 the function and columns 2 to 4 the parameters.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace STEP.Tests
{
    [Collection("line")]
    public class MultiConTests
    {
        /// <summary>
        /// The colour the running indicator is sampled for in the page test.
        /// </summary>
        static readonly Color Green = Color.FromArgb(0, 200, 0);

        /// <summary>Opens the page and enters rows "function param...", choosing each function as a user does.</summary>
        static DataGridView Enter(Bench b, params string[] rows)
        {
            b.Get<TabControl>("TabPage").SelectedTab = b.Get<TabPage>("Page_MultiCon");
            DataGridView grid = b.Get<DataGridView>("MCdataView");
            for (int r = 0; r < rows.Length; r++)
            {
                // Fields after the first are parameters for columns 2 onward.
                string[] fields = rows[r].Split(' ');
                grid.Rows[r].Cells[1].Value = fields[0];
                // Setting Value in code raises no edit events, so the end-of-edit handler is
                // called by hand. It runs before the parameters are set because choosing a
                // function resets its open parameter cells to "0", as the first test shows.
                b.Call("MCdataView_CellEndEdit", grid, new DataGridViewCellEventArgs(1, r));
                for (int c = 1; c < fields.Length; c++)
                {
                    grid.Rows[r].Cells[c + 1].Value = fields[c];
                }
            }
            return grid;
        }

        /// <summary>The first rows as "段号 function param...", empty cells left out.</summary>
        static string[] Rows(DataGridView grid, int count)
        {
            // Only cells 0 to 4 are joined, and null or empty values are skipped: a blank row
            // gives "", and a row with 0, 绝对位置 and 100 gives "0 绝对位置 100".
            return grid.Rows.Cast<DataGridViewRow>().Take(count)
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Take(5)
                    .Select(c => c.Value as string).Where(v => !string.IsNullOrEmpty(v))))
                .ToArray();
        }

        /// <summary>Selects rows first to last, as a click on one row header and a shift-click on another do.</summary>
        static void Pick(DataGridView grid, int first, int last)
        {
            // Setting Selected adds to the selection, so earlier picks are cleared first.
            grid.ClearSelection();
            for (int r = first; r <= last; r++)
            {
                grid.Rows[r].Selected = true;
            }
        }

        /// <summary>Right-clicks a cell of the row and chooses the item of the menu that opens.</summary>
        static void Menu(Bench b, int row, string item)
        {
            DataGridView grid = b.Get<DataGridView>("MCdataView");
            // The point is 5 px inside the row's first parameter cell, so the form's mouse handler
            // sees a hit on that row.
            Rectangle cell = grid.GetCellDisplayRectangle(2, row, false);
            MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, cell.X + 5, cell.Y + 5, 0);
            // OnMouseDown and OnMouseUp are protected, so they are invoked by reflection to raise
            // the mouse events the form handles; the form must then have shown its context menu.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { right });
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { right });
            ContextMenuStrip menu = (ContextMenuStrip)b.Field("contextMenuStrip");
            Assert.True(menu.Visible);
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
            menu.Close();
            b.Pump(50);
        }

        static string[] Lines(Bench b)
        {
            // Trimmed lines allow exact matches, so "write 323 = 1" does not match "write 323 =
            // 10", as a substring search of Writes would.
            return b.Writes.Split('\n').Select(l => l.Trim()).ToArray();
        }

        [Fact]
        public void ChoosingAFunctionUnlocksItsParametersAndNumbersSegments()
        {
            using (Bench b = new Bench())
            {
                DataGridView grid = Enter(b, "延时跳转", "循环跳转", "段落结束", "绝对位置", "减速停止", "紧急停止", "段落结束", "定速运行");
                // The number of parameter columns each entered function opens: 3 for 延时跳转, 2 for
                // 循环跳转, 1 for 绝对位置 and 定速运行, none for the others. Open cells are white and hold
                // "0"; the rest are read-only, light gray and empty.
                int[] editable = { 3, 2, 0, 1, 0, 0, 0, 1 };
                for (int r = 0; r < editable.Length; r++)
                {
                    for (int c = 2; c <= 4; c++)
                    {
                        DataGridViewCell cell = grid.Rows[r].Cells[c];
                        bool open = c - 2 < editable[r];
                        Assert.Equal(!open, cell.ReadOnly);
                        Assert.Equal(open ? Color.White : Color.LightGray, cell.Style.BackColor);
                        Assert.Equal(open ? "0" : null, cell.Value);
                    }
                }
                // A 段落结束 row keeps its segment's number and the row after it starts the next
                // segment. The first three rows are 0, the next four up to the second end are 1,
                // and 定速运行 after that is 2.
                Assert.Equal(new[] { "0", "0", "0", "1", "1", "1", "1", "2" },
                    grid.Rows.Cast<DataGridViewRow>().Take(8).Select(r => (string)r.Cells[0].Value));
            }
        }

        [Fact]
        public void CopyPasteAndInsertCopyRepeatRows()
        {
            using (Bench b = new Bench())
            {
                DataGridView grid = Enter(b, "绝对位置 100", "定速运行 200", "段落结束", "减速停止");
                Pick(grid, 0, 1);
                Menu(b, 0, "复制");
                Pick(grid, 4, 4);
                // Rows 0 and 1 are pasted over the empty row 4, filling rows 4 and 5, which are
                // numbered 1 like the 减速停止 before them.
                Menu(b, 4, "粘贴");
                Assert.Equal(new[] { "0 绝对位置 100", "0 定速运行 200", "0 段落结束", "1 减速停止", "1 绝对位置 100", "1 定速运行 200", "" },
                    Rows(grid, 7));
                Pick(grid, 2, 2);
                // 插入复制 puts the copied rows before row 2 and moves the rest down, while the grid
                // keeps 64 rows.
                Menu(b, 2, "插入复制");
                Assert.Equal(new[] { "0 绝对位置 100", "0 定速运行 200", "0 绝对位置 100", "0 定速运行 200", "0 段落结束", "1 减速停止",
                    "1 绝对位置 100", "1 定速运行 200", "" }, Rows(grid, 9));
                Assert.Equal(64, grid.Rows.Count);
                Assert.Empty(b.Messages);
            }
        }

        [Fact]
        public void CutDeleteAndInsertKeepSixtyFourRows()
        {
            using (Bench b = new Bench())
            {
                DataGridView grid = Enter(b, "绝对位置 1", "绝对位置 2", "绝对位置 3", "段落结束", "绝对位置 5");
                Pick(grid, 1, 2);
                // Cutting rows 1 and 2 moves the later rows up, and the grid still has 64 rows.
                Menu(b, 1, "剪切");
                Assert.Equal(new[] { "0 绝对位置 1", "0 段落结束", "1 绝对位置 5", "" }, Rows(grid, 4));
                Assert.Equal(64, grid.Rows.Count);
                Pick(grid, 3, 3);
                // The cut rows are pasted starting at the empty row 3.
                Menu(b, 3, "粘贴");
                Pick(grid, 0, 1);
                // Deleting rows 0 and 1 also removes the 段落结束 row, so every remaining row is
                // numbered 0.
                Menu(b, 0, "删除");
                Assert.Equal(new[] { "0 绝对位置 5", "0 绝对位置 2", "0 绝对位置 3", "" }, Rows(grid, 4));
                Assert.Equal(64, grid.Rows.Count);
                // Column 5 is outside what Rows prints, so this marker in the last row shows only
                // whether that row is pushed out.
                grid.Rows[63].Cells[5].Value = "末行";
                Pick(grid, 1, 1);
                Menu(b, 1, "插入");
                // 插入 puts an empty row at index 1, moves the rest down and drops the last row so
                // the grid keeps 64; the rows after the empty one are shown with no segment
                // number.
                Assert.Equal(new[] { "0 绝对位置 5", "", "绝对位置 2", "绝对位置 3" }, Rows(grid, 4));
                Assert.Equal(64, grid.Rows.Count);
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => "末行".Equals(r.Cells[5].Value));
                Assert.Empty(b.Messages);
            }
        }

        [Fact]
        public void WriteChecksTheLinkAndEachRowBeforeSending()
        {
            using (Bench b = new Bench())
            {
                DataGridView grid = Enter(b, "绝对位置 5", "设置启动速度 0");
                // Before connecting, writing is refused with 设备未连接！.
                b.Click("buttonCheck");
                Assert.Equal("设备未连接！", b.Messages.Last());
                b.Connect();
                // Each bad second row (0 for 设置启动速度, 6000 for 定速运行, a non-number for 绝对位置) must be
                // refused with the format message, and row 1 must be selected.
                foreach (string bad in new[] { "设置启动速度 0", "定速运行 6000", "绝对位置 x1" })
                {
                    Enter(b, "绝对位置 5", bad);
                    // The selection is cleared first, so the assert shows that the check itself
                    // selected the bad row.
                    grid.ClearSelection();
                    b.Click("buttonCheck");
                    Assert.Equal("多段数据格式错误或超范围，请重新检查", b.Messages.Last());
                    Assert.Equal(new[] { 1 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
                }
                // One not-connected message plus one for each bad row.
                Assert.Equal(4, b.Messages.Count);
                // 1024 is 0x400, where the write test finds the program, so no program was sent.
                Assert.DoesNotContain("write 1024", b.Writes);
            }
        }

        [Fact]
        public void WriteSendsTheEncodedProgramAndCommitsIt()
        {
            using (Bench b = new Bench())
            {
                for (int i = 0; i < 32; i++)
                {
                    // Filled with 0xAAAA so that every compared word, the closing 0 included, must
                    // have been written by the form.
                    b.Drive.Registers[0x400 + i] = 0xAAAA;
                }
                b.Connect();
                Enter(b, "绝对位置 -1", "延时跳转 7 5 2", "循环跳转 3 9", "定速运行 -100", "段落结束", "减速停止", "原点偏移量 70000");
                b.Click("buttonCheck");
                // In this data each function word is followed by its parameters. 绝对位置 -1 is 1,
                // 0xFFFF, 0xFFFF (low word first). 延时跳转 7 5 2 is 0x41, 7, 0x0205, with 5 in the
                // low byte and 2 in the high byte. 循环跳转 3 9 is 0x42, 3, 9, and 定速运行 -100 is 3,
                // 0xFF9C. 段落结束 is 0x64 and 减速停止 is 6. 原点偏移量 70000 is 0x3B, 0x1170, 1, since 70000
                // is 0x11170. A closing 0 follows.
                ushort[] expected = { 1, 0xFFFF, 0xFFFF, 0x41, 7, 0x0205, 0x42, 3, 9, 3, 0xFF9C, 0x64, 6, 0x3B, 0x1170, 1, 0 };
                Assert.Equal(expected, b.Drive.Registers.Skip(0x400).Take(expected.Length));
                string[] lines = Lines(b);
                // Requires 14 to be written to register 323 before 15. If 15 is missing, IndexOf
                // gives -1 and the range 0 to -2 fails.
                Assert.InRange(Array.IndexOf(lines, "write 323 = 14"), 0, Array.IndexOf(lines, "write 323 = 15") - 1);
                Assert.Equal(new[] { "多段数据写入成功！" }, b.Messages);
            }
        }

        [Fact]
        public void ReadDecodesTheDriveProgramIntoTheGrid()
        {
            using (Bench b = new Bench())
            {
                // Reading while disconnected is refused first.
                b.Click("button14");
                Assert.Equal("设备未连接！", b.Messages.Last());
                // The reverse of the write data: 2 with 0xFFFE, 0xFFFF gives 相对位置 -2, and 0x0A03
                // after 4 gives 3 from the low byte and 10 from the high byte. The 0 after 定速运行's
                // 0xFF38 (-200) ends the program, so the 6 behind it does not reach the grid.
                ushort[] program = { 2, 0xFFFE, 0xFFFF, 0x41, 4, 0x0A03, 0x64, 0x42, 2, 7, 3, 0xFF38, 0, 6 };
                program.CopyTo(b.Drive.Registers, 0x400);
                b.Connect();
                b.Click("button14");
                Assert.Equal(new[] { "0 相对位置 -2", "0 延时跳转 4 3 10", "0 段落结束", "1 循环跳转 2 7", "1 定速运行 -200", "", "" },
                    Rows(b.Get<DataGridView>("MCdataView"), 7));
                Assert.Equal(new[] { "设备未连接！", "多段数据读取成功！" }, b.Messages);
            }
        }

        [Fact]
        public void ExportThenImportRestoresTheProgram()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MultiConTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (Bench b = new Bench())
                {
                    string[] program = { "0 绝对位置 -1", "0 延时跳转 7 5 2", "0 段落结束", "1 循环跳转 3 9", "" };
                    DataGridView grid = Enter(b, "绝对位置 -1", "延时跳转 7 5 2", "段落结束", "循环跳转 3 9");
                    b.FileName = Path.Combine(dir, "program.dat");
                    b.Click("button30");
                    Encoding gb2312 = Encoding.GetEncoding("gb2312");
                    // The expected file is GB2312 text with one line per grid row and six
                    // tab-separated cells per line, so the four program rows are followed by 60
                    // lines of five tabs.
                    string text = "0\t绝对位置\t-1\t\t\t\n0\t延时跳转\t7\t5\t2\t\n0\t段落结束\t\t\t\t\n1\t循环跳转\t3\t9\t\t\n"
                        + string.Concat(Enumerable.Repeat("\t\t\t\t\t\n", 60));
                    Assert.Equal(gb2312.GetBytes(text), File.ReadAllBytes(Path.Combine(dir, "program.dat")));

                    // Rows 0 and 1 are changed first, so the import must bring them back.
                    Enter(b, "减速停止", "紧急停止");
                    b.FileName = Path.Combine(dir, "program.dat");
                    b.Click("button31");
                    Assert.Equal(program, Rows(grid, 5));
                    Assert.Equal("数据导入完成！", b.Messages.Last());

                    // A function name the page does not know makes the import stop with 无效数据！.
                    File.WriteAllText(Path.Combine(dir, "bad.dat"), "0\t前进\t5\t\t\t\n", gb2312);
                    b.FileName = Path.Combine(dir, "bad.dat");
                    b.Click("button31");
                    Assert.Equal(new[] { "数据导入完成！", "无效数据！" }, b.Messages);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PageFollowsTheDriveAndStartsAndStopsTheProgram()
        {
            using (Bench b = new Bench())
            {
                b.Connect();
                b.Get<TabControl>("TabPage").SelectedTab = b.Get<TabPage>("Page_MultiCon");
                TextBox position = b.Get<TextBox>("textBox14"), segment = b.Get<TextBox>("textBox15");
                PictureBox running = b.Get<PictureBox>("pictureBox15");
                Func<bool> lit = () => running.Image != null && ((Bitmap)running.Image).GetPixel(8, 8) == Green;
                // Position is the 32-bit pair of registers 117 (low word) and 118 (high word):
                // 0xFFFE, 0xFFFF shows -2, and 70000 & 0xFFFF with 1 shows 70000. Register 174 is
                // shown as the segment, and a nonzero 178 lights the indicator green.
                b.Drive.Registers[117] = 0xFFFE;
                b.Drive.Registers[118] = 0xFFFF;
                b.Drive.Registers[174] = 3;
                b.Drive.Registers[178] = 1;
                Assert.True(b.WaitFor(() => position.Text == "-2" && segment.Text == "3" && lit()));
                b.Drive.Registers[117] = 70000 & 0xFFFF;
                b.Drive.Registers[118] = 1;
                b.Drive.Registers[174] = 4;
                b.Drive.Registers[178] = 0;
                Assert.True(b.WaitFor(() => position.Text == "70000" && segment.Text == "4" && !lit()));

                // button7 is expected to write 10 to register 323 and button8 to write 1; the
                // DoesNotContain between them shows that 1 was not written before button8.
                b.Click("button7");
                Assert.Contains("write 323 = 10", Lines(b));
                Assert.DoesNotContain("write 323 = 1", Lines(b));
                b.Click("button8");
                Assert.Contains("write 323 = 1", Lines(b));
                Assert.Empty(b.Messages);
            }
        }
    }
}
