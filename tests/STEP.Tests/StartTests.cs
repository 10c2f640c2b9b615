/*
 * Checks the form's state right after a Bench opens it, and that closing asks for confirmation
 * before the window goes.
 */
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace STEP.Tests
{
    [Collection("line")]
    public class StartTests
    {
        [Fact]
        public void OpensDisconnectedOnTheConnectionPage()
        {
            using (Bench b = new Bench())
            {
                Assert.Equal("连接设置", b.Get<TabControl>("TabPage").SelectedTab.Text);
                Assert.Equal("设备未连接", b.Get<Label>("label73").Text);
                // The lamp is read at pixel (8, 8), where the disconnected state shows as red.
                Assert.Equal(Color.FromArgb(220, 0, 0), ((Bitmap)b.Get<PictureBox>("pictureBox16").Image).GetPixel(8, 8));
                // The port list matches whatever serial ports the machine has, so it may be empty.
                Assert.Equal(SerialPort.GetPortNames(), b.Get<ComboBox>("SerialportNO").Items.Cast<string>());
                ComboBox model = b.Get<ComboBox>("DeviceID");
                Assert.Equal(new[] { "DS-CLS9-FRS4", "DS-OLS7-FRS4", "DS-OLS8-FRS4", "DS-OL42-IPD", "DS-OL42-IRS4", "DS-OL57-ISC", "DS-OL57-IPD", "DS-OL57-IRS4" },
                    model.Items.Cast<string>());
                Assert.Equal(0, model.SelectedIndex);
                Assert.Equal("19200", b.Get<ComboBox>("ComBaudRate").Text);
                DataGridView program = b.Get<DataGridView>("MCdataView");
                // The program grid starts with 64 rows whose column 1 is empty.
                Assert.Equal(64, program.Rows.Count);
                Assert.All(program.Rows.Cast<DataGridViewRow>(), r => Assert.Null(r.Cells[1].Value));
                DataGridView settings = b.Get<DataGridView>("dataGridSetting");
                // The settings grid opens on group 0, registers 160 to 164.
                Assert.Equal(new[] { "160", "161", "162", "163", "164" }, settings.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            }
        }

        [Fact]
        public void ClosingAsksAndCancelKeepsTheWindow()
        {
            using (Bench b = new Bench())
            {
                // With Reply set to Cancel the form must survive Close after the confirmation
                // message; with OK it must end up disposed.
                b.Reply = DialogResult.Cancel;
                b.Form.Close();
                // Pumping lets the closing handlers run before the checks.
                b.Pump(200);
                Assert.Equal("你确定要关闭吗！", b.Messages.Last());
                Assert.False(b.Form.IsDisposed);
                b.Reply = DialogResult.OK;
                b.Form.Close();
                b.Pump(200);
                Assert.True(b.Form.IsDisposed);
            }
        }
    }
}
