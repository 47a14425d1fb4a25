/*
 * Runs the window through its three program modes, each test on a fresh form from FormDriver.Run.
 * A test clicks buttons and sets controls by name, then waits for labels, list lines, the status
 * bar or captured message-box texts to reach the expected values. Most tests start from
 * ConnectAndHome, and many end by asserting that no message box opened. The waits pump the
 * window's messages, so results that arrive later can reach the controls before a check.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TrackerDriverDemo_VCSharp.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Expected text for a point at the values ComboSearch enters here (45, 80, 2.5): angles
        /// with three decimals and distance with four, with a dot because the window's thread runs
        /// with the invariant culture; each measurement line is a kind prefix followed by this.
        /// </summary>
        const string Pointed = " Az=45.000 Ze=80.000 Dist=2.5000 Status=0";

        [Theory]
        [InlineData("UIMode")]
        [InlineData("WorkerMode")]
        [InlineData("ListenerMode")]
        public void ConnectAndDisconnectShowOnTheWindow(string mode)
        {
            FormDriver.Run(mode, d =>
            {
                d.Connect();
                // The mode group is expected to be disabled while connected and enabled again
                // after disconnecting.
                Assert.False(d.Get<GroupBox>("groupBoxMode").Enabled);
                d.Disconnect();
                Assert.True(d.Get<GroupBox>("groupBoxMode").Enabled);
                // Connecting again works after the listeners or the worker thread were removed.
                d.Connect();
                // No message box may have opened across the two connects and the disconnect.
                Assert.Empty(d.Messages);
            });
        }

        [Theory]
        [InlineData("UIMode")]
        [InlineData("WorkerMode")]
        [InlineData("ListenerMode")]
        public void CommandSequenceEndsWithHomeDone(string mode)
        {
            FormDriver.Run(mode, d =>
            {
                // ConnectAndHome itself asserts that the status bar reaches Home done; this test
                // adds that no error box appeared on the way.
                d.ConnectAndHome();
                Assert.Empty(d.Messages);
            });
        }

        [Fact]
        public void CommandSequenceAfterDisconnectShowsNotConnected()
        {
            FormDriver.Run("UIMode", d =>
            {
                d.Connect();
                d.Disconnect();
                // After a disconnect the sequence is expected to stop with a message box, read
                // here from what the driver's timer captured.
                d.Click("buttonCommandSequence");
                Assert.Equal("Tracker is not connected", d.ExpectMessage());
            });
        }

        [Theory]
        [InlineData("WorkerMode")]
        [InlineData("ListenerMode")]
        public void SearchAbortedShowsMessage(string mode)
        {
            FormDriver.Run(mode, d =>
            {
                d.ConnectAndHome();
                d.Click("buttonSearch");
                // The pause lets the search start before Abort is clicked, so the abort meets a
                // command that is running.
                d.Pump(150);
                d.Click("buttonAbort");
                Assert.Equal("Command aborted", d.ExpectMessage());
            });
        }

        [Fact]
        public void CommandGivenWhileTheWorkerSearchesRunsNext()
        {
            FormDriver.Run("WorkerMode", d =>
            {
                d.ConnectAndHome();
                d.Click("buttonSearch");
                d.Pump(150);
                // A second command is clicked while the search still runs; the application list
                // filling to three or more entries shows it was carried out rather than dropped.
                d.Click("buttonAvailableApps");
                Assert.True(d.WaitFor(() => d.Get<ComboBox>("comboBoxAvailableApps").Items.Count >= 3));
            });
        }

        /// <summary>
        /// Rows pair each mode and kind with an event-rate index and the number of lines expected:
        /// in UIMode a foreground measurement at index 0 gives one FG line and a background one at
        /// index 1 gives ten BG lines, while WorkerMode pairs the indices the other way round.
        /// </summary>
        [Theory]
        [InlineData("UIMode", "radioButtonForeground", 0, "FG", 1)]
        [InlineData("UIMode", "radioButtonBackground", 1, "BG", 10)]
        [InlineData("WorkerMode", "radioButtonForeground", 1, "FG", 10)]
        [InlineData("WorkerMode", "radioButtonBackground", 0, "BG", 1)]
        public void MeasurementShowsWhereComboSearchPointed(string mode, string kind, int rateIndex, string prefix, int count)
        {
            FormDriver.Run(mode, d =>
            {
                d.ConnectAndHome();
                d.ComboSearch(45, 80, 2.5m);
                // One second for the combo search to point the tracker before measuring.
                d.Pump(1000);
                d.Get<RadioButton>(kind).Checked = true;
                d.Get<ComboBox>("comboBoxEventRate").SelectedIndex = rateIndex;
                d.Click("buttonStartMeasure");
                Assert.True(d.WaitFor(() => d.Lines.Length == count));
                // Extra pumping after the count is reached lets any surplus line arrive, so the
                // exact comparison below also catches too many lines.
                d.Pump(300);
                Assert.Equal(Enumerable.Repeat(prefix + Pointed, count), d.Lines);
            });
        }

        [Theory]
        [InlineData("WorkerMode", "radioButtonForeground")]
        [InlineData("WorkerMode", "radioButtonBackground")]
        [InlineData("ListenerMode", "radioButtonForeground")]
        [InlineData("ListenerMode", "radioButtonBackground")]
        public void MeasuresUntilStop(string mode, string kind)
        {
            FormDriver.Run(mode, d =>
            {
                d.ConnectAndHome();
                d.Get<RadioButton>(kind).Checked = true;
                d.Get<CheckBox>("checkBoxContinuous").Checked = true;
                // Only listener mode picks the second event rate before starting.
                if (mode == "ListenerMode")
                    d.Get<ComboBox>("comboBoxEventRate").SelectedIndex = 1;
                d.Click("buttonStartMeasure");
                Assert.True(d.WaitFor(() => d.Lines.Length >= 20));
                d.Click("buttonStopMeasure");
                // Lines already under way when Stop is clicked get 300 ms to land; after that the
                // count must stay fixed for another half second.
                d.Pump(300);
                int stopped = d.Lines.Length;
                d.Pump(500);
                Assert.Equal(stopped, d.Lines.Length);
                Assert.Empty(d.Messages);
            });
        }

        [Fact]
        public void DisconnectWhileTheWorkerMeasuresDisconnects()
        {
            FormDriver.Run("WorkerMode", d =>
            {
                d.ConnectAndHome();
                d.Get<CheckBox>("checkBoxContinuous").Checked = true;
                d.Click("buttonStartMeasure");
                Assert.True(d.WaitFor(() => d.Lines.Length >= 5));
                // The disconnect must reach the Disconnected label within the driver's wait even
                // while the worker is still measuring continuously.
                d.Disconnect();
            });
        }

        [Fact]
        public void SixDofCheckAddsRotationsToTheLines()
        {
            FormDriver.Run("UIMode", d =>
            {
                d.ConnectAndHome();
                // The first measurement runs before the six-DOF check, so its line has no
                // rotations; the line after the check carries A, B, C and the SixDof flag, which
                // is False even though the check reported the tracker capable.
                d.Click("buttonStartMeasure");
                d.Click("buttonSixDof");
                Assert.Equal("Six DOF capable: True", d.Text("labelSixDof"));
                d.Click("buttonStartMeasure");
                Assert.DoesNotContain(" A=", d.Lines[0]);
                Assert.EndsWith("Status=0 A=0.000 B=0.000 C=0.000 SixDof=False", d.Lines[1]);
            });
        }

        [Fact]
        public void MeasurementWithoutTargetShowsMessage()
        {
            FormDriver.Run("UIMode", d =>
            {
                // Connected but not homed, so the measurement is expected to fail with a message
                // box and to add no line.
                d.Connect();
                d.Click("buttonStartMeasure");
                Assert.Equal("No target locked", d.ExpectMessage());
                Assert.Empty(d.Lines);
            });
        }

        [Theory]
        [InlineData("UIMode")]
        [InlineData("WorkerMode")]
        [InlineData("ListenerMode")]
        public void ApplicationsListRunAndStop(string mode)
        {
            FormDriver.Run(mode, d =>
            {
                d.Connect();
                d.Click("buttonAvailableApps");
                ComboBox apps = d.Get<ComboBox>("comboBoxAvailableApps");
                Assert.True(d.WaitFor(() => apps.Items.Count >= 3));
                // The first two listed applications are started one after another; each must
                // appear in the started list before the next is run, and both must be there in
                // that order at the end.
                string[] names = apps.Items.Cast<string>().Take(2).ToArray();
                foreach (string name in names)
                {
                    apps.Text = name;
                    d.Click("buttonRunApp");
                    Assert.True(d.WaitFor(() => d.Items("listBoxStartedApps").Contains(name)));
                }
                Assert.Equal(names, d.Items("listBoxStartedApps"));
                d.Click("buttonStopApps");
                // Stopping applications must empty the started list.
                Assert.True(d.WaitFor(() => d.Items("listBoxStartedApps").Length == 0));
                Assert.Empty(d.Messages);
            });
        }

        [Theory]
        [InlineData("UIMode")]
        [InlineData("WorkerMode")]
        public void RunOfAnApplicationNotInstalledShowsMessage(string mode)
        {
            FormDriver.Run(mode, d =>
            {
                d.Connect();
                // A name that is not among the tracker's applications, typed into the combo box.
                d.Get<ComboBox>("comboBoxAvailableApps").Text = "Missing";
                d.Click("buttonRunApp");
                Assert.Equal("Application Missing is not installed", d.ExpectMessage());
                // The pause gives a failed start time to show up in the started list before
                // checking that it stays empty.
                d.Pump(200);
                Assert.Empty(d.Items("listBoxStartedApps"));
            });
        }

        [Fact]
        public void StatusLabelsFollowTheTracker()
        {
            FormDriver.Run("ListenerMode", d =>
            {
                d.ConnectAndHome();
                d.Click("buttonStartAsync");
                // Starting asynchronous updates is expected to fill the four status labels at
                // once, with no wait, from the homed tracker's state.
                Assert.Equal(new[] { "ON", "VALID", "FRONT", "SMR 1.500 in" },
                    new[] { d.Text("labelMotorStatus"), d.Text("labelDistanceStatus"), d.Text("labelSightMode"), d.Text("labelTargetType") });

                d.Click("buttonToggleMotors");
                Assert.True(d.WaitFor(() => d.Text("labelMotorStatus") == "OFF"));
                Assert.Equal("Turn Motors On", d.Text("buttonToggleMotors"));
                d.Click("buttonToggleMotors");
                Assert.True(d.WaitFor(() => d.Text("labelMotorStatus") == "ON"));

                d.Click("buttonSearch");
                // A search is expected to make the distance invalid while it runs and valid again
                // afterwards; the two waits see both states in that order.
                Assert.True(d.WaitFor(() => d.Text("labelDistanceStatus") == "INVALID"));
                Assert.True(d.WaitFor(() => d.Text("labelDistanceStatus") == "VALID"));

                d.Click("buttonToggleSight");
                Assert.True(d.WaitFor(() => d.Text("labelSightMode") == "BACK"));
                d.Click("buttonToggleSight");
                Assert.True(d.WaitFor(() => d.Text("labelSightMode") == "FRONT"));

                ComboBox targets = d.Get<ComboBox>("comboBoxTarget");
                // Enum values serve as indices into the target combo box, and the item text at
                // each index is what the target label must show after the change.
                foreach (int index in new[] { (int)Targets.SMM, (int)Targets.SIXDOF, (int)Targets.SMR_1_2 })
                {
                    string name = (string)targets.Items[index];
                    targets.SelectedIndex = index;
                    d.Click("buttonChangeTarget");
                    Assert.True(d.WaitFor(() => d.Text("labelTargetType") == name), name);
                }

                d.Click("buttonStopAsync");
                // Once asynchronous updates are stopped, toggling the sight must no longer reach
                // the label, which is expected to stay FRONT after half a second.
                d.Click("buttonToggleSight");
                d.Pump(500);
                Assert.Equal("FRONT", d.Text("labelSightMode"));
                Assert.Empty(d.Messages);
            });
        }

        [Fact]
        public void StartAsyncAfterDisconnectShowsNotConnected()
        {
            FormDriver.Run("ListenerMode", d =>
            {
                d.Connect();
                d.Disconnect();
                d.Click("buttonStartAsync");
                Assert.Equal("Tracker is not connected", d.ExpectMessage());
            });
        }
    }
}
