/*
 * Sets up the bench for the form tests. Line starts socat to join two pseudo-terminals, one for
 * Form1 and one for the drive, and keeps it for the whole test collection. Each Bench starts a
 * DriveServer thread on its end, shows a fresh Form1 on the test thread and captures console
 * output so the writes the drive prints can be read back. Tests drive the form through Get, Click
 * and Call and must let it run by Pump or WaitFor, because the form's events and the dialogs timer
 * are only handled while messages are pumped. Dispose closes the form before it stops the drive
 * and restores the console.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Drive;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace STEP.Tests
{
    /// <summary>The virtual RS-485 line: a socat pseudo-terminal pair, made once for all tests.</summary>
    public sealed class Line : IDisposable
    {
        /// <summary>
        /// Paths of the links socat makes: FormPort is typed into the form and DrivePort is served
        /// by the drive, and what one side writes the other reads.
        /// </summary>
        public const string FormPort = "/tmp/stepTestA", DrivePort = "/tmp/stepTestB";
        readonly Process socat;

        public Line()
        {
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + FormPort + " pty,raw,echo=0,link=" + DrivePort);
            // Waits up to 50 × 100 ms = 5 s for both links to appear, and goes on whether or not
            // they did.
            for (int i = 0; i < 50 && !(File.Exists(FormPort) && File.Exists(DrivePort)); i++)
            {
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            socat.Kill();
        }
    }

    /// <summary>
    /// Every test class marked with the "line" collection shares one Line, made before the first of
    /// those tests and disposed after the last.
    /// </summary>
    [CollectionDefinition("line")]
    public class LineCollection : ICollectionFixture<Line>
    {
    }

    /// <summary>
    /// One test's bench: the drive stand-in serving the line, and the real Form1 shown on this
    /// thread. Message boxes and file dialogs are answered by a timer that records their texts.
    /// </summary>
    public sealed class Bench : IDisposable
    {
        public readonly DriveServer Drive;
        public readonly Form1 Form;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Reply = DialogResult.OK;
        public string FileName;
        readonly Thread serving;
        readonly StringWriter output = new StringWriter();
        readonly TextWriter console = Console.Out;
        /// <summary>
        /// A Windows Forms timer ticks on the thread that pumps messages, so it also fires inside
        /// the loop of a modal message box and can close it.
        /// </summary>
        readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 50 };

        public Bench(byte station = 1, ushort code = 70)
        {
            // The drive thread prints while the test thread reads Writes, so the captured writer
            // is wrapped to lock each call.
            Console.SetOut(TextWriter.Synchronized(output));
            Drive = new DriveServer(station, code);
            serving = new Thread(() => Drive.Serve(Line.DrivePort));
            serving.Start();
            dialogs.Tick += AnswerDialogs;
            dialogs.Start();
            Form = new Form1();
            Form.Show();
            // Lets the form load and handle its first messages before the test starts.
            Pump(200);
        }

        /// <summary>What the drive printed of the writes it received.</summary>
        public string Writes
        {
            get { return output.ToString(); }
        }

        public T Get<T>(string name) where T : Control
        {
            // Searches all nested controls; a name that is not found throws an
            // IndexOutOfRangeException at [0].
            return (T)Form.Controls.Find(name, true)[0];
        }

        public object Field(string name)
        {
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>Calls a handler the designer wires, as the control would.</summary>
        public void Call(string handler, object sender, EventArgs e = null)
        {
            // Looks the handler up by its parameter types (object, then the runtime type of e), so
            // a handler that takes a derived EventArgs such as DataGridViewCellEventArgs is found;
            // a null e is passed as EventArgs.Empty.
            typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance,
                null, new[] { typeof(object), e == null ? typeof(EventArgs) : e.GetType() }, null)
                .Invoke(Form, new object[] { sender, e ?? EventArgs.Empty });
            Pump(50);
        }

        /// <summary>Opens the page that holds the button and clicks it.</summary>
        public void Click(string name)
        {
            Button button = Get<Button>(name);
            Control page = button.Parent;
            // PerformClick does nothing for a button that cannot be selected, such as one on a
            // page that is not shown, so the page that holds the button is selected first.
            while (page != null && !(page is TabPage))
            {
                page = page.Parent;
            }
            if (page != null && Get<TabControl>("TabPage").SelectedTab != page)
            {
                Get<TabControl>("TabPage").SelectedTab = (TabPage)page;
            }
            button.PerformClick();
            Pump(50);
        }

        public void Connect()
        {
            Get<ComboBox>("SerialportNO").Text = Line.FormPort;
            Click("ConnectButton");
        }

        public void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // Pumps at least once, even for ms = 0, and then keeps pumping until the time is up,
            // sleeping 10 ms between passes.
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DateTime.Now < end);
        }

        public bool WaitFor(Func<bool> done, int ms = 3000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // Checks done before each pump, so a condition that is already true returns at once;
            // false means it stayed false past ms.
            while (!done())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Pump(20);
            }
            return true;
        }

        void AnswerDialogs(object sender, EventArgs e)
        {
            // Copied to a list because answering a dialog closes it, which changes OpenForms
            // during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // A form with a private msgbox_text field is treated as a message box: its text is
                // recorded, and setting DialogResult closes it with Reply.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(f));
                    f.DialogResult = Reply;
                }
                else if (f != Form && FileName != null)
                {
                    // Mono's file dialog: the file name box is the combo box left empty.
                    ComboBox name = All(f).OfType<ComboBox>().First(c => c.Text == "");
                    name.Text = FileName;
                    // Cleared so that one FileName answers one dialog; a later file dialog stays
                    // open until the test sets another name.
                    FileName = null;
                    All(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                }
            }
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                {
                    yield return d;
                }
            }
        }

        public void Dispose()
        {
            // Any box shown while the form closes gets OK, whatever the test left in Reply.
            Reply = DialogResult.OK;
            Form.Close();
            // The timer still runs here, so a box raised by closing is answered before the timer
            // stops.
            Pump(100);
            Form.Dispose();
            dialogs.Stop();
            Drive.Stop();
            // Waits for the serving thread to end before the console is restored, so no late print
            // from this drive goes to the next test.
            serving.Join();
            Console.SetOut(console);
        }
    }
}
