using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace STEP.Tests
{
    [Collection("line")]
    public class ConnectTests
    {
        [Fact]
        public void ConnectReadsTheTableAndStartsPolling()
        {
            using (Bench b = new Bench())
            {
                b.Drive.Registers[162] = 4000;
                b.Connect();
                Assert.Equal("1", b.Get<TextBox>("DeviceAddr").Text);
                Assert.Equal("用户设定", b.Get<TabControl>("TabPage").SelectedTab.Text);
                Assert.Equal("设备已连接", b.Get<Label>("label73").Text);
                Assert.Equal(Color.FromArgb(0, 200, 0), ((Bitmap)b.Get<PictureBox>("pictureBox16").Image).GetPixel(8, 8));
                Assert.False(b.Get<Panel>("Connect_panel").Enabled);
                Assert.Equal("4000", b.Get<TextBox>("textBox12").Text);
                Assert.Contains("write 289 = 1", b.Writes);
                Assert.True(((Thread)b.Field("ModbusReadThread")).IsAlive);
                Assert.Empty(b.Messages);
            }
        }
    }
}
