/*
 * Tests the user-settings page against a simulated drive. It covers a monitor that polls registers
 * into text boxes and lamps, editable boxes and combos that write registers, and a manual-control
 * group. Tests set registers on b.Drive and use WaitFor to let the polled display catch up. They
 * check writes through b.Writes, a text log searched by substring.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace STEP.Tests
{
    [Collection("line")]
    public class UserSetTests
    {
        /// <summary>
        /// Lamp colours as read at pixel (8, 8): Green when lit, None when off.
        /// </summary>
        static readonly Color Green = Color.FromArgb(0, 200, 0), None = Color.FromArgb(211, 211, 211);

        static Color Lamp(Bench b, string name)
        {
            return ((Bitmap)b.Get<PictureBox>(name).Image).GetPixel(8, 8);
        }

        [Fact]
        public void MonitorShowsStatusAndAlarmTexts()
        {
            using (Bench b = new Bench())
            {
                b.Connect();
                TextBox status = b.Get<TextBox>("textBox1"), alarm = b.Get<TextBox>("textBox2");
                var cases = new[]
                {
                    new { Register = 100, Value = 1, Box = status, Text = "1:脱机", Color = Color.Orange },
                    new { Register = 100, Value = 2, Box = status, Text = "2:停止", Color = Color.LightGreen },
                    new { Register = 100, Value = 3, Box = status, Text = "3:运行", Color = Color.LightGreen },
                    new { Register = 100, Value = 9, Box = status, Text = "9:数据错误", Color = Color.LightPink },
                    new { Register = 101, Value = 0x0D, Box = alarm, Text = "13:欠压", Color = Color.LightPink },
                    new { Register = 101, Value = 0x0300, Box = alarm, Text = "768:EEPRead:VolUnstable", Color = Color.LightYellow },
                    new { Register = 101, Value = 0, Box = alarm, Text = "0:正常", Color = Color.LightGreen },
                };
                // Each case sets one register and waits for the display to update; the text starts
                // with the register's decimal value, so 0x0D reads as 13 and 0x0300 as 768.
                foreach (var c in cases)
                {
                    b.Drive.Registers[c.Register] = (ushort)c.Value;
                    Assert.True(b.WaitFor(() => c.Box.Text == c.Text), c.Text + " <> " + c.Box.Text);
                    Assert.Equal(c.Color, c.Box.BackColor);
                }
            }
        }

        [Fact]
        public void MonitorScalesAndWidensValues()
        {
            using (Bench b = new Bench())
            {
                b.Connect();
                ushort[] r = b.Drive.Registers;
                // Scaled values keep a fixed number of decimals: 245 shows as 24.5, 123 as 1.23
                // and 1500 as 1.500.
                r[108] = 245;
                r[109] = 123;
                r[111] = 1500;
                // Single words are read as signed: 0xFFF6 is -10 and 0xFF9C is -100.
                r[110] = 0xFFF6;
                r[119] = 0xFF9C;
                // Pairs form 32-bit values, low word first: 0xFFFF/0xFFFF is -1, 0x1170 + 0x0001 ×
                // 65536 = 4464 + 65536 = 70000, and 0xFFFE/0xFFFF is -2.
                r[117] = 0xFFFF;
                r[118] = 0xFFFF;
                r[126] = 0x1170;
                r[127] = 0x0001;
                r[135] = 0xFFFE;
                r[136] = 0xFFFF;
                // 414 and 416 feed textBox11 as 1 + 1 × 2^32 = 4294967297, so 416 counts as the
                // third 16-bit word of a wider value.
                r[414] = 1;
                r[416] = 1;
                // Waits on two boxes first, then checks the rest once those have updated.
                Assert.True(b.WaitFor(() => b.Get<TextBox>("textBox3").Text == "24.5" && b.Get<TextBox>("textBox11").Text == "4294967297"));
                Assert.Equal("1.23", b.Get<TextBox>("textBox4").Text);
                Assert.Equal("1.500", b.Get<TextBox>("textBox6").Text);
                Assert.Equal("-10", b.Get<TextBox>("textBox5").Text);
                Assert.Equal("-100", b.Get<TextBox>("textBox8").Text);
                Assert.Equal("-1", b.Get<TextBox>("textBox7").Text);
                Assert.Equal("70000", b.Get<TextBox>("textBox9").Text);
                Assert.Equal("-2", b.Get<TextBox>("textBox10").Text);
            }
        }

        [Fact]
        public void MonitorLampsFollowRegistersAndBits()
        {
            using (Bench b = new Bench())
            {
                b.Connect();
                b.Drive.Registers[141] = 1;
                b.Drive.Registers[412] = 1;
                // The five lamps pictureBox4 to pictureBox8 are expected lit, off, lit, off, off,
                // matching 0x5 with bits 0 and 2 set.
                b.Drive.Registers[410] = 0x5;
                b.Drive.Registers[411] = 0x2;
                Assert.True(b.WaitFor(() => Lamp(b, "pictureBox1") == Green && Lamp(b, "pictureBox9") == Green));
                Assert.Equal(Green, Lamp(b, "pictureBox2"));
                Assert.Equal(None, Lamp(b, "pictureBox3"));
                Assert.Equal(new[] { Green, None, Green, None, None },
                    new[] { Lamp(b, "pictureBox4"), Lamp(b, "pictureBox5"), Lamp(b, "pictureBox6"), Lamp(b, "pictureBox7"), Lamp(b, "pictureBox8") });
            }
        }

        [Fact]
        public void EditableBoxesCheckTheRangeAndWriteTheDrive()
        {
            using (Bench b = new Bench())
            {
                // 400 is the drive's value for this box, so a rejected entry restores it.
                b.Drive.Registers[162] = 400;
                b.Connect();
                TextBox box = b.Get<TextBox>("textBox12");
                // A fresh CancelEventArgs is made for each check, since Cancel stays set once a
                // check has failed.
                CancelEventArgs e = new CancelEventArgs();
                box.Text = "10";
                b.Call("textBox_Validating", box, e);
                // 10 is below the range of 200 to 51200, so the check shows a message, sets Cancel
                // and resets the text to 400.
                Assert.Equal("参数范围：200 ～ 51200", b.Messages[0]);
                Assert.True(e.Cancel);
                Assert.Equal("400", box.Text);
                box.Text = "1o";
                b.Call("textBox_Validating", box, e = new CancelEventArgs());
                Assert.Equal("请输入有效的数字！", b.Messages[1]);
                Assert.True(e.Cancel);
                box.Text = "1000";
                b.Call("textBox_Validating", box, e = new CancelEventArgs());
                Assert.False(e.Cancel);
                // Validated writes the accepted 1000 to register 162.
                b.Call("textBox_Validated", box);
                Assert.Equal(1000, b.Drive.Registers[162]);

                foreach (char key in "a5-\b.")
                {
                    KeyPressEventArgs k = new KeyPressEventArgs(key);
                    b.Call("numinput", box, k);
                    // numinput lets digits, minus and backspace through and marks a letter and the
                    // decimal point handled, so this box takes whole numbers only.
                    Assert.Equal(key == 'a' || key == '.', k.Handled);
                }
            }
        }

        [Fact]
        public void CombosWriteTheChosenItemsCode()
        {
            using (Bench b = new Bench())
            {
                b.Connect();
                b.Get<ComboBox>("comboBox2").SelectedIndex = 1;
                b.Get<ComboBox>("comboBox1").SelectedIndex = 1;
                b.Get<ComboBox>("comboBox4").SelectedIndex = 4;
                b.Get<ComboBox>("comboBox5").SelectedIndex = 3;
                b.Get<ComboBox>("comboBox7").SelectedIndex = 1;
                b.Pump(100);
                ushort[] r = b.Drive.Registers;
                // Codes differ from indexes per combo: comboBox1 writes index + 1 (1 → 2),
                // comboBox7 writes index + 100 (1 → 101), and the others write the index itself.
                Assert.Equal(new ushort[] { 1, 2, 4, 3, 101 }, new[] { r[160], r[161], r[180], r[200], r[210] });
                Assert.Equal(3, b.Get<ComboBox>("comboBox5").SelectedIndex);
            }
        }

        [Fact]
        public void CombosShowWhatTheDriveHoldsWithoutWritingItBack()
        {
            using (Bench b = new Bench())
            {
                ushort[] r = b.Drive.Registers;
                r[161] = 3;
                r[201] = 6;
                r[211] = 104;
                b.Connect();
                // The same mapping in reverse: 3 → index 2, 6 → index 6 and 104 → index 4.
                Assert.Equal(2, b.Get<ComboBox>("comboBox1").SelectedIndex);
                Assert.Equal(6, b.Get<ComboBox>("comboBox6").SelectedIndex);
                Assert.Equal(4, b.Get<ComboBox>("comboBox8").SelectedIndex);

                r[160] = 1;
                // Reading and then showing the page selects item 1 from register 160, and no write
                // of 160 follows.
                b.Click("button17");
                b.Get<TabControl>("TabPage").SelectedIndex = 1;
                b.Pump(100);
                Assert.Equal(1, b.Get<ComboBox>("comboBox2").SelectedIndex);
                Assert.DoesNotContain("write 160", b.Writes);
            }
        }

        [Fact]
        public void ManualControlWorksOnlyInCommunicationMode()
        {
            using (Bench b = new Bench())
            {
                b.Connect();
                GroupBox manual = b.Get<GroupBox>("groupBox4");
                // The manual group stays disabled until comboBox2 is set to index 1, which
                // CombosWriteTheChosenItemsCode shows writes 1 to register 160.
                Assert.True(b.WaitFor(() => !manual.Enabled));
                b.Get<ComboBox>("comboBox2").SelectedIndex = 1;
                Assert.True(b.WaitFor(() => manual.Enabled));

                MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                foreach (string port in new[] { "button1", "button2" })
                {
                    // Press and release on button1 and button2 write 1 and then 0 to registers 290
                    // and 291.
                    b.Call("Port_button_MouseDown", b.Get<Button>(port), left);
                    b.Call("Port_button_MouseUp", b.Get<Button>(port), left);
                }
                b.Click("button3");
                b.Click("button4");
                b.Call("JOG_MouseDown", b.Get<Button>("button5"), left);
                b.Call("JOG_MouseDown", b.Get<Button>("button6"), left);
                // The lines are joined with newlines, so Contains checks that these eight writes
                // appear back to back in exactly this order.
                string expected = "write 290 = 1|write 290 = 0|write 291 = 1|write 291 = 0|write 323 = 1|write 323 = 3|write 323 = 4|write 323 = 5";
                Assert.Contains(expected.Replace("|", System.Environment.NewLine), b.Writes);
            }
        }
    }
}
