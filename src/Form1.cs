/*
 * Runs the window of a demo that drives a laser tracker in one of three program modes, picked by
 * radio buttons and kept in Globals.ProgramMode. The constructor binds a delegate field to each
 * public update method, then builds one object per mode around this form. Each button handler
 * reads its inputs from the controls and hands a matching action to RunInMode, which calls the
 * object for the current mode. Results come back through the public update methods, which fill the
 * measurement and application lists and the status labels. The connected and listenersAdded flags
 * record what a disconnect or closing the window still has to undo.
 */
using System;
using System.Windows.Forms;

using FARO.DeviceInterface;

namespace TrackerDriverDemo_VCSharp
{
    public partial class Form1 : Form
    {
        // Set in the constructor; the modes pass them to BeginInvoke from their own threads.
        public DelegateUpdateStatusBar delegateUpdateStatusbar;
        public DelegateUpdateConnectedFlag delegateUpdateConnectedFlag;
        public DelegateShowMessageBox delegateShowMessageBox;
        public DelegateUpdateAvailableAppsList delegateUpdateAvailableAppsList;
        public DelegateUpdateStartedAppsList delegateUpdateStartedAppsList;
        public DelegateUpdateForeGndMeasurementProbe delegateUpdateForeGndMeasurementProbe;
        public DelegateUpdateForeGndMeasurementArrayProbe delegateUpdateForeGndMeasurementArrayProbe;
        public DelegateUpdateForeGndMeasurement delegateUpdateForeGndMeasurement;
        public DelegateUpdateForeGndMeasurementArray delegateUpdateForeGndMeasurementArray;
        public DelegateUpdateBackGndMeasurementProbe delegateUpdateBackGndMeasurementProbe;
        public DelegateUpdateBackGndMeasurementArrayProbe delegateUpdateBackGndMeasurementArrayProbe;
        public DelegateUpdateBackGndMeasurement delegateUpdateBackGndMeasurement;
        public DelegateUpdateBackGndMeasurementArray delegateUpdateBackGndMeasurementArray;
        public DelegateMotorStatusChanged delegateMotorStatusChanged;
        public DelegateDistanceStatusChanged delegateDistanceStatusChanged;
        public DelegateTargetChangeOccured delegateTargetChangeOccured;
        public DelegateSightModeChangeOccured delegateSightModeChangeOccured;
        public DelegateSetWaitCursor delegateSetWaitCursor;
        public DelegateResetWaitCursor delegateResetWaitCursor;

        private UserInterfaceMode userInterfaceMode;
        private WorkerMode workerMode;
        private ListenerMode listenerMode;
        /// <summary>
        /// Mirrors the last value passed to UpdateConnectedFlag. Closing the window and starting
        /// status messages both skip their tracker calls while it is false.
        /// </summary>
        private bool connected;
        /// <summary>
        /// True from a listener-mode connect until RemoveListeners runs, so the listeners are
        /// removed only once, whether the disconnect report or the window closing comes first.
        /// </summary>
        private bool listenersAdded;

        public Form1()
        {
            InitializeComponent();

            delegateUpdateStatusbar = new DelegateUpdateStatusBar(UpdateCmdSeqDlgStatusBar);
            delegateUpdateConnectedFlag = new DelegateUpdateConnectedFlag(UpdateConnectedFlag);
            delegateShowMessageBox = new DelegateShowMessageBox(ShowMessageBox);
            delegateUpdateAvailableAppsList = new DelegateUpdateAvailableAppsList(UpdateAvailableAppsList);
            delegateUpdateStartedAppsList = new DelegateUpdateStartedAppsList(UpdateStartedAppsList);
            // This delegate and the one two lines down both name UpdateForeGndMeasurement, and the
            // background pair does the same with UpdateBackGndMeasurement; the compiler binds each
            // delegate to whichever overload matches its parameters.
            delegateUpdateForeGndMeasurementProbe = new DelegateUpdateForeGndMeasurementProbe(UpdateForeGndMeasurement);
            delegateUpdateForeGndMeasurementArrayProbe = new DelegateUpdateForeGndMeasurementArrayProbe(UpdateForeGndMeasurementArray);
            delegateUpdateForeGndMeasurement = new DelegateUpdateForeGndMeasurement(UpdateForeGndMeasurement);
            delegateUpdateForeGndMeasurementArray = new DelegateUpdateForeGndMeasurementArray(UpdateForeGndMeasurementArray);
            delegateUpdateBackGndMeasurementProbe = new DelegateUpdateBackGndMeasurementProbe(UpdateBackGndMeasurement);
            delegateUpdateBackGndMeasurementArrayProbe = new DelegateUpdateBackGndMeasurementArrayProbe(UpdateBackGndMeasurementArray);
            delegateUpdateBackGndMeasurement = new DelegateUpdateBackGndMeasurement(UpdateBackGndMeasurement);
            delegateUpdateBackGndMeasurementArray = new DelegateUpdateBackGndMeasurementArray(UpdateBackGndMeasurementArray);
            delegateMotorStatusChanged = new DelegateMotorStatusChanged(MotorStatusChanged);
            delegateDistanceStatusChanged = new DelegateDistanceStatusChanged(DistanceStatusChanged);
            delegateTargetChangeOccured = new DelegateTargetChangeOccured(TargetChangeOccured);
            delegateSightModeChangeOccured = new DelegateSightModeChangeOccured(SightModeChangeOccured);
            delegateSetWaitCursor = new DelegateSetWaitCursor(SetWaitCursor);
            delegateResetWaitCursor = new DelegateResetWaitCursor(ResetWaitCursor);

            // The mode objects are built after every delegate field is assigned, so any delegate a
            // mode takes from this form is already set.
            userInterfaceMode = new UserInterfaceMode(this);
            workerMode = new WorkerMode(this);
            listenerMode = new ListenerMode(this);

            // Gives the rate list a selection from the start, so buttonStartMeasure_Click has an
            // entry to parse even if the user never picks one.
            comboBoxEventRate.SelectedIndex = 0;
            // Item positions in the target list are taken to equal Targets values:
            // buttonChangeTarget_Click casts SelectedIndex back to Targets, so the items must stay
            // in enum order.
            comboBoxTarget.SelectedIndex = (int)Targets.SMR_1_5;
        }

        // Runs the action of the current program mode; a null action does nothing.
        private void RunInMode(Action ui, Action worker, Action listener)
        {
            // ProgramMode is held as an int. Any value other than UIMode or WorkerMode reaches the
            // default branch, so unknown values also run the listener action.
            switch ((Globals.ProgramModeTypes)Globals.ProgramMode)
            {
                case Globals.ProgramModeTypes.UIMode: ui?.Invoke(); break;
                case Globals.ProgramModeTypes.WorkerMode: worker?.Invoke(); break;
                default: listener?.Invoke(); break;
            }
        }

        #region Mode and connection
        private void radioButtonMode_CheckedChanged(object sender, EventArgs e)
        {
            // Worker is tested first, then listener; with neither checked the mode falls back to
            // UI mode.
            if (radioButtonWorkerMode.Checked)
                Globals.ProgramMode = (int)Globals.ProgramModeTypes.WorkerMode;
            else if (radioButtonListenerMode.Checked)
                Globals.ProgramMode = (int)Globals.ProgramModeTypes.ListenerMode;
            else
                Globals.ProgramMode = (int)Globals.ProgramModeTypes.UIMode;
            // The status group is usable only in listener mode, and only once a Tracker object
            // exists.
            groupBoxStatus.Enabled = radioButtonListenerMode.Checked && Globals.Tracker != null;
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // The Tracker is made on the first click and kept, so a later reconnect reuses the
            // same object.
            if (Globals.Tracker == null)
                Globals.Tracker = new Tracker();
            // In worker mode, the thread is created on every click, before Connect is asked of the
            // mode.
            RunInMode(userInterfaceMode.Connect,
                () => { workerMode.CreateThread(); workerMode.Connect(); },
                () =>
                {
                    // Listeners are registered before Connect, so notifications caused by the
                    // connection itself have somewhere to go. The flag then tells later code that
                    // they need removing.
                    listenerMode.AddListeners();
                    listenerMode.AddListenersforApps();
                    listenersAdded = true;
                    listenerMode.Connect();
                });
        }

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            Disconnect();
        }

        // The worker thread takes the disconnect only once a continuous measurement has ended.
        private void Disconnect()
        {
            // Worker mode stops foreground measurements before it is asked to disconnect.
            RunInMode(userInterfaceMode.Disconnect,
                () => { workerMode.OnStopForegndMeasurements(); workerMode.Disconnect(); },
                listenerMode.Disconnect);
        }

        private void RemoveListeners()
        {
            // Clearing the flag here keeps UpdateConnectedFlag and Form1_FormClosing from removing
            // the same listeners a second time.
            listenerMode.RemoveListenersofApps();
            listenerMode.RemoveListeners();
            listenersAdded = false;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without a connection there is nothing to disconnect.
            if (!connected)
                return;
            // Listener mode: nothing may report to the window once it has gone.
            if (listenersAdded)
            {
                RemoveListeners();
                // Blocking mode is set after the listeners are gone and before the disconnect
                // below, so that disconnect is made as a blocking call while the window closes.
                Globals.Tracker.setBlocking(true);
            }
            Disconnect();
        }

        /// <summary>
        /// While connected, Connect is disabled, Disconnect is enabled and the mode group is
        /// locked, so each connection stays in the mode it began in.
        /// </summary>
        public void UpdateConnectedFlag(bool b)
        {
            connected = b;
            labelConnected.Text = b ? "Connected" : "Disconnected";
            buttonConnect.Enabled = !b;
            buttonDisconnect.Enabled = b;
            groupBoxMode.Enabled = !b;
            groupBoxStatus.Enabled = radioButtonListenerMode.Checked;
            // Each listener-mode connect adds the listeners again, so they are dropped as soon as
            // the connection ends; otherwise a reconnect would register a second set.
            if (!b && listenersAdded)
                RemoveListeners();
        }

        public void ShowMessageBox(string s)
        {
            MessageBox.Show(s);
        }

        public void SetWaitCursor()
        {
            Cursor = Cursors.WaitCursor;
        }

        public void ResetWaitCursor()
        {
            Cursor = Cursors.Default;
        }
        #endregion

        #region Commands
        public void UpdateCmdSeqDlgStatusBar(string s)
        {
            toolStripStatusLabel.Text = s;
            // Refresh redraws the strip at once, so the text shows even when the UI thread stays
            // busy before it returns to its message loop.
            statusStrip.Refresh();
        }

        private void buttonCommandSequence_Click(object sender, EventArgs e)
        {
            RunInMode(userInterfaceMode.ExecuteCommandSequence, workerMode.ExecuteCommandSequence, listenerMode.ExecuteCommandSequence);
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            RunInMode(userInterfaceMode.StartSearch, workerMode.StartSearch, listenerMode.StartSearch);
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            RunInMode(userInterfaceMode.AbortCommand, workerMode.AbortCommand, listenerMode.AbortCommand);
        }

        private void buttonComboSearch_Click(object sender, EventArgs e)
        {
            RunInMode(userInterfaceMode.ComboSearch1, workerMode.ComboSearch1, listenerMode.ComboSearch1);
        }

        private void buttonComboSearchValues_Click(object sender, EventArgs e)
        {
            // All inputs are read here on the UI thread and captured by the lambdas below, so a
            // mode that runs the search on another thread needs no access to the controls.
            // NumericUpDown.Value is decimal, hence the casts.
            double az = (double)numericUpDownAzimuth.Value;
            double ze = (double)numericUpDownZenith.Value;
            double dist = (double)numericUpDownDistance.Value;
            double azTol = (double)numericUpDownAzimuthTolerance.Value;
            double zeTol = (double)numericUpDownZenithTolerance.Value;
            bool searchIfNeeded = checkBoxSearchIfNeeded.Checked;
            RunInMode(() => userInterfaceMode.ComboSearch2(az, ze, dist, azTol, zeTol, searchIfNeeded),
                () => workerMode.ComboSearch2(az, ze, dist, azTol, zeTol, searchIfNeeded),
                () => listenerMode.ComboSearch2(az, ze, dist, azTol, zeTol, searchIfNeeded));
        }
        #endregion

        #region Applications
        public void UpdateAvailableAppsList(string[] s)
        {
            comboBoxAvailableApps.Items.Clear();
            comboBoxAvailableApps.Items.AddRange(s);
            // With an empty array the list stays without a selection. Otherwise its first name is
            // selected, so buttonRunApp_Click has one to send.
            if (s.Length > 0)
                comboBoxAvailableApps.SelectedIndex = 0;
        }

        public void UpdateStartedAppsList(bool run, string s)
        {
            // A stop removes the name, which does nothing if the name isn't listed. A start adds
            // it only when absent, so repeated reports leave one entry. Example: (true, "A")
            // twice, then (false, "A"), leaves the list empty.
            if (!run)
                listBoxStartedApps.Items.Remove(s);
            else if (!listBoxStartedApps.Items.Contains(s))
                listBoxStartedApps.Items.Add(s);
        }

        private void buttonAvailableApps_Click(object sender, EventArgs e)
        {
            RunInMode(userInterfaceMode.OnAvailableApplications, workerMode.OnAvailableApplications, listenerMode.OnAvailableApplications);
        }

        // Each mode lists the application once the tracker has started it.
        private void buttonRunApp_Click(object sender, EventArgs e)
        {
            // The name is read here on the UI thread and captured, rather than read by the mode.
            string name = comboBoxAvailableApps.Text;
            RunInMode(() => userInterfaceMode.OnRunApplication(name),
                () => workerMode.OnRunApplication(name),
                () => listenerMode.OnRunApplication(name));
        }

        private void buttonStopApps_Click(object sender, EventArgs e)
        {
            RunInMode(userInterfaceMode.OnStopApplication, workerMode.OnStopApplication, listenerMode.OnStopApplication);
        }
        #endregion

        #region Measurements
        private void radioButtonMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            // Only the background button decides: unless it is checked, the type is foreground.
            Globals.MeasurementType = radioButtonBackground.Checked ? (int)Globals.Measurements.BackGnd : (int)Globals.Measurements.ForeGnd;
        }

        private void buttonStartMeasure_Click(object sender, EventArgs e)
        {
            // int.Parse throws FormatException when the rate text is not an integer, and then no
            // mode is called.
            int rate = int.Parse(comboBoxEventRate.Text);
            RunInMode(() => userInterfaceMode.OnStartMeasurements(rate),
                () => workerMode.OnStartMeasurements(rate, checkBoxContinuous.Checked),
                () => listenerMode.OnStartMeasurements(rate));
        }

        // UI mode measures and stops within its start.
        private void buttonStopMeasure_Click(object sender, EventArgs e)
        {
            // UI mode gets no action, so this button does nothing there.
            RunInMode(null, workerMode.OnStopMeasurements, listenerMode.OnStopMeasurements);
        }

        private void buttonSixDof_Click(object sender, EventArgs e)
        {
            // RunInMode runs the chosen action at once on this thread, so capable holds its answer
            // by the time the label is set. The label then reads, for instance, "Six DOF capable:
            // True".
            bool capable = false;
            RunInMode(() => capable = userInterfaceMode.SixDofCapable(),
                () => capable = workerMode.SixDofCapable(),
                () => capable = listenerMode.SixDofCapable());
            labelSixDof.Text = "Six DOF capable: " + capable;
        }

        private void AddMeasurement(string kind, double az, double ze, double dist, int status, string probe)
        {
            // Example: ("FG", 12.3456, 90, 1.5, 0, "") gives "FG Az=12.346 Ze=90.000 Dist=1.5000
            // Status=0". Angles keep three decimals and distance keeps four.
            listBoxMeasurements.Items.Add(string.Format("{0} Az={1:F3} Ze={2:F3} Dist={3:F4} Status={4}{5}", kind, az, ze, dist, status, probe));
            // Scrolls so the newest line stays in view.
            listBoxMeasurements.TopIndex = listBoxMeasurements.Items.Count - 1;
        }

        private static string Probe(double A, double B, double C, bool sixDofData)
        {
            // Example: (1, 2, 3, true) gives " A=1.000 B=2.000 C=3.000 SixDof=True". The leading
            // space separates it from the status field it is appended to.
            return string.Format(" A={0:F3} B={1:F3} C={2:F3} SixDof={3}", A, B, C, sixDofData);
        }

        public void UpdateForeGndMeasurement(double az, double ze, double dist, double A, double B, double C, int status, bool sixDofData)
        {
            AddMeasurement("FG", az, ze, dist, status, Probe(A, B, C, sixDofData));
        }

        public void UpdateForeGndMeasurementArray(double[] az, double[] ze, double[] dist, double[] A, double[] B, double[] C, int[] status, bool[] sixDofData)
        {
            // The length of az sets the row count, and element i of each array forms row i. Every
            // other array must be at least as long, or indexing throws IndexOutOfRangeException.
            for (int i = 0; i < az.Length; i++)
                UpdateForeGndMeasurement(az[i], ze[i], dist[i], A[i], B[i], C[i], status[i], sixDofData[i]);
        }

        public void UpdateForeGndMeasurement(double az, double ze, double dist, int status)
        {
            AddMeasurement("FG", az, ze, dist, status, "");
        }

        public void UpdateForeGndMeasurementArray(double[] az, double[] ze, double[] dist, int[] status)
        {
            // Same rule as above: az.Length sets the count, and the other arrays must be at least
            // as long.
            for (int i = 0; i < az.Length; i++)
                UpdateForeGndMeasurement(az[i], ze[i], dist[i], status[i]);
        }

        public void UpdateBackGndMeasurement(double az, double ze, double dist, double A, double B, double C, int status, bool sixDofData)
        {
            AddMeasurement("BG", az, ze, dist, status, Probe(A, B, C, sixDofData));
        }

        public void UpdateBackGndMeasurementArray(double[] az, double[] ze, double[] dist, double[] A, double[] B, double[] C, int[] status, bool[] sixDofData)
        {
            // Rows are built as in the foreground version, but labelled BG.
            for (int i = 0; i < az.Length; i++)
                UpdateBackGndMeasurement(az[i], ze[i], dist[i], A[i], B[i], C[i], status[i], sixDofData[i]);
        }

        public void UpdateBackGndMeasurement(double az, double ze, double dist, int status)
        {
            AddMeasurement("BG", az, ze, dist, status, "");
        }

        public void UpdateBackGndMeasurementArray(double[] az, double[] ze, double[] dist, int[] status)
        {
            for (int i = 0; i < az.Length; i++)
                UpdateBackGndMeasurement(az[i], ze[i], dist[i], status[i]);
        }
        #endregion

        #region Status monitoring
        private void buttonStartAsync_Click(object sender, EventArgs e)
        {
            // The status messages are started before the connection test. Only when connected are
            // the current states read and shown.
            listenerMode.StartAsyncMsgs();
            if (!connected)
                return;
            // The same variable carries each query's answer in turn, and each label is set right
            // after its query.
            bool state = false;
            listenerMode.GetAsyncCommandStatus(Commands.MOTORS_ON, ref state);
            // The second text becomes the toggle button's caption, naming the opposite of the
            // current motor state.
            MotorStatusChanged(state ? "ON" : "OFF", state ? "Turn Motors Off" : "Turn Motors On");
            listenerMode.GetAsyncCommandStatus(Commands.DISTANCE_VALID, ref state);
            // No caption goes with the distance state.
            DistanceStatusChanged(state ? "VALID" : "INVALID", null);
            listenerMode.GetAsyncCommandStatus(Commands.SIGHT_MODE, ref state);
            SightModeChangeOccured(state ? "BACK" : "FRONT");
            string target = listenerMode.OnGetTargetAsyncStatus();
            // IndexOf gives -1 when the name is not in the target list. TargetChangeOccured then
            // sets SelectedIndex to -1, which leaves no item selected.
            TargetChangeOccured(target, comboBoxTarget.Items.IndexOf(target));
        }

        private void buttonStopAsync_Click(object sender, EventArgs e)
        {
            listenerMode.StopAsyncMsgs();
        }

        private void buttonToggleMotors_Click(object sender, EventArgs e)
        {
            listenerMode.ExecuteAsyncCommand(Commands.TURN_MOTORS_ON);
        }

        private void buttonToggleSight_Click(object sender, EventArgs e)
        {
            listenerMode.ExecuteAsyncCommand(Commands.SIGHT_MODE);
        }

        private void buttonChangeTarget_Click(object sender, EventArgs e)
        {
            // Relies on the item order matching Targets, as set up in the constructor.
            listenerMode.ChangeTarget((Targets)comboBoxTarget.SelectedIndex);
        }

        public void MotorStatusChanged(string s1, string s2)
        {
            labelMotorStatus.Text = s1;
            buttonToggleMotors.Text = s2;
        }

        // No mode has a distance command, so s2 names nothing to click.
        public void DistanceStatusChanged(string s1, string s2)
        {
            labelDistanceStatus.Text = s1;
        }

        public void TargetChangeOccured(string s, int index)
        {
            labelTargetType.Text = s;
            comboBoxTarget.SelectedIndex = index;
        }

        public void SightModeChangeOccured(string s)
        {
            labelSightMode.Text = s;
        }
        #endregion
    }
}
