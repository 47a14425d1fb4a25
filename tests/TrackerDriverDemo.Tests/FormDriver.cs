/*
 * Builds the program's main window on its own STA thread and operates it the way a user would:
 * controls are looked up by name across the whole control tree, buttons are clicked, and waits
 * pump the message queue so that timers and posted updates run. A timer started with the window
 * closes each message box every 50 ms and records its text in Messages, so a test never blocks on
 * a dialog and can assert on what it said. Run resets the static Globals before each new window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program's state is static (Globals), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TrackerDriverDemo_VCSharp.Tests
{
    /// <summary>
    /// Drives Form1 as the program builds it: shown, its controls found by name and clicked, and
    /// its message boxes read and closed as they open.
    /// </summary>
    class FormDriver
    {
        readonly Form1 form;
        /// <summary>
        /// Text of each message box the timer closed, in the order closed; ExpectMessage reads the
        /// newest.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        FormDriver(Form1 form)
        {
            this.form = form;
        }

        /// <summary>
        /// Runs a test on a thread of its own, with a new tracker and window in the mode given.
        /// </summary>
        public static void Run(string mode, Action<FormDriver> test)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // Set before the form exists, so the window's formatting on this thread uses the
                // invariant culture that the tests' expected strings are written in.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                // Static state left by an earlier test is reset to no tracker, UI mode and
                // foreground measurement before the new form is built.
                Globals.Tracker = null;
                Globals.ProgramMode = (int)Globals.ProgramModeTypes.UIMode;
                Globals.MeasurementType = (int)Globals.Measurements.ForeGnd;
                var form = new Form1();
                var driver = new FormDriver(form);
                // A Windows Forms timer ticks only while this thread pumps messages, which happens
                // in WaitFor and also inside a message box's own modal loop; that is what lets a
                // box opened by a click handler be closed before the click returns.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => driver.CloseMessageBoxes();
                timer.Start();
                form.Show();
                try
                {
                    // The mode is chosen by its radio button: "WorkerMode" selects
                    // radioButtonWorkerMode, before the test body runs.
                    driver.Get<RadioButton>("radioButton" + mode).Checked = true;
                    test(driver);
                }
                catch (Exception e)
                {
                    // Assertion failures are exceptions too; they are kept here and rethrown on
                    // the test runner's thread below.
                    failure = e;
                }
                finally
                {
                    form.Close();
                    timer.Dispose();
                }
            });
            // Windows Forms controls need a single-threaded apartment; as a background thread it
            // does not keep the test process alive if it hangs past the join timeout.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(60000), "the window's thread hung");
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        void CloseMessageBoxes()
        {
            // A copy of OpenForms is iterated because closing a form removes it from that
            // collection.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
            {
                // A form counts as a message box when its type has a private instance field with
                // this name, whose value is the text shown.
                FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null && open.Visible)
                {
                    Messages.Add((string)text.GetValue(open));
                    open.Close();
                }
            }
        }

        public T Get<T>(string name) where T : Control
        {
            // Nested containers are searched too; Single throws if the name is missing or is used
            // by more than one control.
            return (T)form.Controls.Find(name, true).Single();
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public void Click(string name)
        {
            Get<Button>(name).PerformClick();
        }

        public string StatusBar
        {
            get { return Get<StatusStrip>("statusStrip").Items[0].Text; }
        }

        public string[] Items(string listBox)
        {
            return Get<ListBox>(listBox).Items.Cast<string>().ToArray();
        }

        public string[] Lines
        {
            get { return Items("listBoxMeasurements"); }
        }

        /// <summary>
        /// Pumps the window's messages until the condition holds, or for the time given.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var watch = Stopwatch.StartNew();
            // The condition is checked before each round of DoEvents and a 10 ms sleep, for ten
            // seconds by default; the result is the condition evaluated once more, so a success at
            // the deadline still counts.
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        public void Pump(int milliseconds)
        {
            // A condition that never holds turns WaitFor into pumping for the time given.
            WaitFor(() => false, milliseconds);
        }

        public void Connect()
        {
            Click("buttonConnect");
            Assert.True(WaitFor(() => Text("labelConnected") == "Connected"), "not connected");
        }

        public void Disconnect()
        {
            Click("buttonDisconnect");
            Assert.True(WaitFor(() => Text("labelConnected") == "Disconnected"), "not disconnected");
        }

        /// <summary>
        /// Connects and runs the start-up command sequence to its end.
        /// </summary>
        public void ConnectAndHome()
        {
            Connect();
            Click("buttonCommandSequence");
            Assert.True(WaitFor(() => StatusBar == "Home done"), "no Home done: " + StatusBar);
        }

        public void ComboSearch(decimal az, decimal ze, decimal dist)
        {
            Get<NumericUpDown>("numericUpDownAzimuth").Value = az;
            Get<NumericUpDown>("numericUpDownZenith").Value = ze;
            Get<NumericUpDown>("numericUpDownDistance").Value = dist;
            Click("buttonComboSearchValues");
        }

        public string ExpectMessage()
        {
            // Waits for at least one captured box and returns the latest; earlier texts stay in
            // Messages.
            Assert.True(WaitFor(() => Messages.Count > 0), "no message box");
            return Messages.Last();
        }
    }
}
