/*
 * Turns user-interface actions into calls on the shared tracker in Globals.Tracker and reports the
 * results back through the owning Form1. Nearly every command sets the tracker to blocking mode,
 * issues one or more calls, then clears blocking, and tracker errors are shown in a message box
 * through ShowException. The measurement methods pick foreground or background sampling from
 * Globals.MeasurementType, read one point or a batch depending on the event rate, and push the
 * values to the form through the Update forwarders. The six-DOF field is refreshed only by
 * SixDofCapable(), so that call must come before measuring for rotation values to be reported.
 */
using FARO.DeviceInterface;

namespace TrackerDriverDemo_VCSharp
{
    class UserInterfaceMode
    {
        /// <summary>
        /// Owner form that receives every status, list, measurement and error update from this
        /// class; it is set once in the constructor.
        /// </summary>
        public Form1 form;
        /// <summary>
        /// Cached result of the last successful SixDofCapable() call. It is false until that call
        /// returns true, and it decides which Update overload the measurement methods use.
        /// </summary>
        bool sixDofCapable;

        //Constructor..
        public UserInterfaceMode(Form1 form)
        {
            this.form = form;
        }

        public void Connect()
        {
            try
            {
                //set blocking flag to block until the command receives a successful reply
                Globals.Tracker.setBlocking(true);

                Globals.Tracker.connect();

                // set blocking flag
                Globals.Tracker.setBlocking(false);

                // Reads connected() back from the tracker, so the form flag shows the device's
                // state and not just that no exception was thrown.
                form.UpdateConnectedFlag(Globals.Tracker.connected());
            }
            catch (FARO.DeviceInterface.TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
        }

        public void Disconnect()
        {

            // if there is no tracker  then return
            if (Globals.Tracker == null)
            {
                return;
            }
            try
            {
                //set blocking flag to block until the command receives a successful reply
                Globals.Tracker.setBlocking(true);

                Globals.Tracker.disconnect();

                //set blocking flag to return upon handling of the command
                Globals.Tracker.setBlocking(false);

                // connected() is queried again after disconnecting, so the form shows the state
                // the tracker reports.
                form.UpdateConnectedFlag(Globals.Tracker.connected());
            }
            catch (FARO.DeviceInterface.TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
        }

        //--command sequence dialog commands--
        public void ExecuteCommandSequence()
        {
            // if there is no tracker  then return
            if (Globals.Tracker == null)
            {
                return;
            }
            // In most commands below, an exception skips the final setBlocking(false), so the
            // tracker stays in blocking mode after a failure.
            try
            {
                //set blocking flag to block until the command receives a successful reply
                Globals.Tracker.setBlocking(true);

                // Each check acts only when its state is off, so an already ready tracker goes
                // straight on to homing. The distance and target checks only report to the status
                // bar and never stop the sequence.
                UpdateStatusBar("Checking if Tracker is initialized");
                if (!Globals.Tracker.initialized())
                {
                    UpdateStatusBar("Tracker not initialized, Initializing");
                    Globals.Tracker.initialize();
                }

                UpdateStatusBar("Checking motor state");
                if (!Globals.Tracker.motorsOn())
                {
                    UpdateStatusBar("Motors turned off, turning on");
                    Globals.Tracker.changeMotorState(true);
                    UpdateStatusBar("Turned on motors");
                }

                UpdateStatusBar("Checking tracking state");
                if (!Globals.Tracker.trackingOn())
                {
                    UpdateStatusBar("Tracking turned off, turning on");
                    Globals.Tracker.changeTrackingState(true);
                    UpdateStatusBar("Turned on tracking");
                }

                UpdateStatusBar("Checking if Distance is valid");
                if (!Globals.Tracker.targetLocationValid())
                {
                    UpdateStatusBar("Distance Invalid");
                }

                UpdateStatusBar("Checking if Target present");
                if (!Globals.Tracker.targetPresent())
                {
                    UpdateStatusBar("Target not present");
                }

                UpdateStatusBar("Homing Tracker");
                // Homing runs whatever the distance and target checks found.
                Globals.Tracker.home(true);

                UpdateStatusBar("Home done");

                //set blocking flag to return upon handling of the command
                Globals.Tracker.setBlocking(false);
            }
            catch (FARO.DeviceInterface.TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
        }


        /// <summary>
        /// Moves the tracker and then searches, both in blocking mode, so the search is issued only
        /// after the move call has returned.
        /// </summary>
        public void StartSearch()
        {
            // if there is no tracker  then return
            if (Globals.Tracker == null)
            {
                return;
            }
            try
            {
                //set blocking flag to block until the command receives a successful reply
                Globals.Tracker.setBlocking(true);

                Globals.Tracker.move(90.0, 90.0, 3.0, false);

                Globals.Tracker.search(3.0);

                Globals.Tracker.setBlocking(false);
            }
            catch (FARO.DeviceInterface.TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
        }

        /// <summary>
        /// Issues abort in blocking mode and changes nothing on the form except when an error has
        /// to be shown.
        /// </summary>
        public void AbortCommand()
        {
            // if there is no tracker  then return
            if (Globals.Tracker == null)
            {
                return;
            }
            try
            {
                //set blocking flag to block until the command receives a successful reply
                Globals.Tracker.setBlocking(true);

                Globals.Tracker.abort();

                // set blocking flag to return upon handling of the command
                Globals.Tracker.setBlocking(false);
            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
        }


        //application control commands
        public void OnAvailableApplications()
        {
            // if there is no tracker  then return
            if (Globals.Tracker == null)
            {
                return;
            }
            // Stays null when the call throws, so the form list is not updated in that case.
            JObjectArray jObjectArray = null;

            try
            {
                //set blocking flag to block until the command receives a successful reply
                Globals.Tracker.setBlocking(true);

                // The result is read once, and its elements are then copied while the tracker is
                // still in blocking mode.
                jObjectArray = Globals.Tracker.availableApplications();

                if (jObjectArray != null)
                {
                    // Each element is cast to string and placed at the same index. For example,
                    // three returned names give a three-entry array that reaches the form in a
                    // single update. A null result leaves the form list untouched.
                    string[] availableApps = new string[jObjectArray.numElements];
                    for (int i = 0; i < jObjectArray.numElements; ++i)
                    {
                        availableApps[i] = (string)jObjectArray.getElement(i);
                    }
                    UpdateAvailableAppsList(availableApps);
                }

                // set blocking flag to return upon handling of the command
                Globals.Tracker.setBlocking(false);
            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
        }

        public void OnStopApplication()
        {
            // if there is no tracker  then return
            if (Globals.Tracker == null)
            {
                return;
            }
            JObjectArray jObjectArray = null;

            try
            {
                //set blocking flag to block until the command receives a successful reply
                Globals.Tracker.setBlocking(true);

                // Each started application is stopped and then removed from the displayed list,
                // one by one.
                jObjectArray = Globals.Tracker.startedApplications();

                if (jObjectArray != null)
                {
                    for (int i = 0; i < jObjectArray.numElements; ++i)
                    {
                        string appName = (string)jObjectArray.getElement(i);
                        // The stop call comes before the list update, so a failed stop leaves that
                        // name, and every later one, shown as started.
                        Globals.Tracker.stopApplicationFrame(appName);
                        UpdateStartedAppsList(false, appName);
                    }
                }
                // Blocking is cleared here only if every stop succeeds. An exception in the loop
                // leaves blocking on.
                Globals.Tracker.setBlocking(false);
            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
        }

        /// <summary>
        /// Starts the named application with an empty second argument. The name is added to the
        /// started list only after startApplicationFrame returns without throwing.
        /// </summary>
        public void OnRunApplication(string appName)
        {
            try
            {
                //set blocking flag to block until the command receives a successful reply
                Globals.Tracker.setBlocking(true);

                Globals.Tracker.startApplicationFrame(appName, "");
                UpdateStartedAppsList(true, appName);

                // set blocking flag to return upon handling of the command
                Globals.Tracker.setBlocking(false);
            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
        }
        /// <summary>
        /// Passes the event rate unchanged to the chosen measurement routine.
        /// </summary>
        public void OnStartMeasurements(int eventRate)
        {
            // ForeGnd selects foreground measurement. Any other value, not only BackGnd, falls
            // through to background.
            if (Globals.MeasurementType == (int)Globals.Measurements.ForeGnd)
            {
                OnStartForegndMeasurements(eventRate);
            }
            else
            {
                OnStartBackgndMeasurements(eventRate);
            }
        }

        /// <summary>
        /// Runs one full start, read and stop cycle. Only event rates of 1 and 10 lead to a read;
        /// any other rate starts and then stops measuring without reporting any data to the form.
        /// </summary>
        public void OnStartForegndMeasurements(int nEventRate)
        {
            // if there is no tracker  then return
            if (Globals.Tracker == null)
            {
                return;
            }
            MeasurePointData measureData = null;

            try
            {
                NullStartTrigger trigger = new NullStartTrigger();           // start measurments immediatly
                IntervalTrigger intTrigger = new IntervalTrigger(2.0);        // update calculation every 2nd sample
                AverageFilter filter = new AverageFilter();

                // The filter and both triggers are built fresh on each call and handed to the
                // tracker only through this configuration.
                MeasureCfg measureCfg = new MeasureCfg(2000, filter, trigger, intTrigger);

                //set blocking flag to block until the command receives a successful reply
                Globals.Tracker.setBlocking(true);

                // Set before startMeasurePoint; the same value then selects the read path below.
                Globals.Tracker.setMeasureEventRate(nEventRate);

                // start measurement...
                Globals.Tracker.startMeasurePoint(measureCfg);

                // Rate 1 reads a single point. Rate 10 reads a batch with
                // readMeasurePointData(nEventRate) and unpacks it into parallel arrays.
                if (nEventRate == 1)
                {
                    measureData = Globals.Tracker.readMeasurePointData();
                    if (measureData != null)
                    {
                        // Uses the cached flag, so a six-DOF tracker still gets the four-value
                        // overload if SixDofCapable() was never called.
                        if (sixDofCapable)
                        {
                            UpdateForeGndMeasurement(measureData.azimuth(), measureData.zenith(), measureData.distance(), measureData.rotationA(), measureData.rotationB(), measureData.rotationC(),  measureData.status(), measureData.sixDofData());
                        }
                        else
                        {
                            UpdateForeGndMeasurement(measureData.azimuth(), measureData.zenith(), measureData.distance(), measureData.status());
                        }
                    }
                }
                else if (nEventRate == 10)
                {
                    JObjectArray measureArray = Globals.Tracker.readMeasurePointData(nEventRate);

                    // All eight arrays share the length numMeasures, so an index refers to the
                    // same sample in every array the form receives.
                    int numMeasures = measureArray.numElements;
                    double[] azArray = new double[numMeasures];
                    double[] zeArray = new double[numMeasures];
                    double[] distArray = new double[numMeasures];
                    int[] statusArray = new int[numMeasures];
                    double[] rotationAArray = new double[numMeasures];
                    double[] rotationBArray = new double[numMeasures];
                    double[] rotationCArray = new double[numMeasures];
                    bool[] sixDofDataArray = new bool[numMeasures];

                    // When the batch has zero elements, nothing is sent to the form.
                    if (numMeasures > 0)
                    {
                        for (int i = 0; i < numMeasures; i++)
                        {
                            measureData = (MeasurePointData)measureArray.getElement(i);
                            // A null element leaves default values at its index. For example, with
                            // three elements and element 1 null, azArray is {a0, 0, a2} and
                            // statusArray[1] is 0.
                            if (measureData != null)
                            {
                                azArray[i] = measureData.azimuth();
                                zeArray[i] = measureData.zenith();
                                distArray[i] = measureData.distance();
                                statusArray[i] = measureData.status();
                                if (sixDofCapable)
                                {
                                    rotationAArray[i] = measureData.rotationA();
                                    rotationBArray[i] = measureData.rotationB();
                                    rotationCArray[i] = measureData.rotationC();
                                    sixDofDataArray[i] = measureData.sixDofData();
                                }
                            }
                        }

                        // The rotation arrays are filled and sent only when six DOF is flagged;
                        // otherwise they stay all zero and the shorter overload is used.
                        if (sixDofCapable)
                        {
                            UpdateForeGndMeasurementArray(azArray, zeArray, distArray, rotationAArray, rotationBArray, rotationCArray, statusArray, sixDofDataArray);
                        }
                        else
                        {
                            UpdateForeGndMeasurementArray(azArray, zeArray, distArray, statusArray);
                        }
                    }
                }
            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
            catch (JException Exc)
            {
                // JException carries its text in Message rather than getText, so it needs its own
                // catch.
                ShowException(Exc.Message);
            }

            // stop measurement, also after a failed start or read...
            try
            {
                Globals.Tracker.stopMeasurePoint();

                // set blocking flag to return upon handling of the command
                Globals.Tracker.setBlocking(false);
            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
        }

        /// <summary>
        /// Mirrors the foreground routine but uses the background calls, a different configuration
        /// and a second blocking flag for background measuring. Both flags are set before the start
        /// call and both are cleared after the stop call.
        /// </summary>
        public void OnStartBackgndMeasurements(int nEventRate)
        {
            // if there is no tracker  then return
            if (Globals.Tracker == null)
            {
                return;
            }
            MeasurePointData measureData = null;

            try
            {
                NullStartTrigger trigger = new NullStartTrigger();           // start measurments immediatly
                IntervalTrigger intTrigger = new IntervalTrigger(0.25);
                AverageFilter filter = new AverageFilter();

                MeasureCfg measureCfg = new MeasureCfg(20, filter, trigger, intTrigger);

                //set blocking flag to block until the command receives a successful reply
                Globals.Tracker.setBlocking(true);
                // Set after the general blocking flag and before the background event rate and
                // start calls.
                Globals.Tracker.setBkndMeasureBlocking(true);

                Globals.Tracker.setBkndMeasureEventRate(nEventRate);

                Globals.Tracker.startBkndMeasurePoint(measureCfg);

                // For fast response rates, we will rely on the background measure response for reading measured data
                if (nEventRate == 1)
                {
                    measureData = Globals.Tracker.readBkndMeasurePointData();
                    if (measureData != null)
                    {
                        if (sixDofCapable)
                        {
                            UpdateBackGndMeasurement(measureData.azimuth(), measureData.zenith(), measureData.distance(), measureData.rotationA(), measureData.rotationB(), measureData.rotationC(), measureData.status(), measureData.sixDofData());
                        }
                        else
                        {
                            UpdateBackGndMeasurement(measureData.azimuth(), measureData.zenith(), measureData.distance(), measureData.status());
                        }

                    }
                }
                else if (nEventRate == 10)
                {
                    // As in the foreground path, a rate-10 batch is unpacked into parallel arrays
                    // where null elements leave zeros and an empty batch sends nothing.
                    JObjectArray measureArray = Globals.Tracker.readBkndMeasurePointData(nEventRate);

                    int numMeasures = measureArray.numElements;
                    double[] azArray = new double[numMeasures];
                    double[] zeArray = new double[numMeasures];
                    double[] distArray = new double[numMeasures];
                    int[] statusArray = new int[numMeasures];
                    double[] rotationAArray = new double[numMeasures];
                    double[] rotationBArray = new double[numMeasures];
                    double[] rotationCArray = new double[numMeasures];
                    bool[] sixDofDataArray = new bool[numMeasures];
                    if (numMeasures > 0)
                    {
                        for (int i = 0; i < numMeasures; i++)
                        {
                            measureData = (MeasurePointData)measureArray.getElement(i);
                            if (measureData != null)
                            {
                                azArray[i] = measureData.azimuth();
                                zeArray[i] = measureData.zenith();
                                distArray[i] = measureData.distance();
                                statusArray[i] = measureData.status();
                                if (sixDofCapable)
                                {
                                    rotationAArray[i] = measureData.rotationA();
                                    rotationBArray[i] = measureData.rotationB();
                                    rotationCArray[i] = measureData.rotationC();
                                    sixDofDataArray[i] = measureData.sixDofData();
                                }
                            }
                        }

                        if (sixDofCapable)
                        {
                            UpdateBackGndMeasurementArray(azArray, zeArray, distArray, rotationAArray, rotationBArray, rotationCArray, statusArray, sixDofDataArray);
                        }
                        else
                        {
                            UpdateBackGndMeasurementArray(azArray, zeArray, distArray, statusArray);
                        }
                    }
                }
            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
            catch (JException Exc)
            {
                ShowException(Exc.Message);
            }

            // stop measurement...
            try
            {
                // The stop call comes before both flags are cleared; if it throws, both flags stay
                // set.
                Globals.Tracker.stopBkndMeasurePoint();

                Globals.Tracker.setBkndMeasureBlocking(false);
                Globals.Tracker.setBlocking(false);
            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
        }

        /// <summary>
        /// Every catch block in this class routes its message here, so all errors reach the user
        /// through the form's message box.
        /// </summary>
        private void ShowException(string s)
        {
            form.ShowMessageBox(s);
        }

        /// <summary>
        /// Status text goes to the command sequence dialog's status bar, which lets
        /// ExecuteCommandSequence show its progress step by step.
        /// </summary>
        private void UpdateStatusBar(string s)
        {
            form.UpdateCmdSeqDlgStatusBar(s);
        }

        /// <summary>
        /// These forwarders add no checks or copies, so the form receives the same array instances
        /// that the measurement methods built.
        /// </summary>
        public void UpdateAvailableAppsList(string[] s)
        {
            form.UpdateAvailableAppsList(s);
        }

        public void UpdateStartedAppsList(bool run, string s)
        {
            form.UpdateStartedAppsList(run, s);
        }
        /// <summary>
        /// The six-DOF overloads carry the three rotations and the sixDofData flag, while the
        /// four-value overloads carry only the angles, distance and status.
        /// </summary>
        public void UpdateForeGndMeasurement(double az, double ze, double dist, double A, double B, double C, int status, bool sixDofData)
        {

            form.UpdateForeGndMeasurement(az, ze, dist, A, B, C, status, sixDofData);
        }

        public void UpdateForeGndMeasurementArray(double[] az, double[] ze, double[] dist, double[] A, double[] B, double[] C, int[] status, bool[] sixDofData)
        {
            form.UpdateForeGndMeasurementArray(az, ze, dist, A, B, C, status, sixDofData);
        }


        public void UpdateForeGndMeasurement(double az, double ze, double dist, int status)
        {

            form.UpdateForeGndMeasurement(az, ze, dist, status);
        }

        public void UpdateForeGndMeasurementArray(double[] az, double[] ze, double[] dist, int[] status)
        {
            form.UpdateForeGndMeasurementArray(az, ze, dist, status);
        }

        public void UpdateBackGndMeasurement(double az, double ze, double dist, double A, double B, double C, int status, bool sixDofData)
        {
            form.UpdateBackGndMeasurement(az, ze, dist, A, B, C, status, sixDofData);
        }
        public void UpdateBackGndMeasurementArray(double[] az, double[] ze, double[] dist, double[] A, double[] B, double[] C, int[] status, bool[] sixDofData)
        {
            form.UpdateBackGndMeasurementArray(az, ze, dist, A, B, C, status, sixDofData);
        }

        public void UpdateBackGndMeasurement(double az, double ze, double dist, int status)
        {
            form.UpdateBackGndMeasurement(az, ze, dist, status);
        }

        public void UpdateBackGndMeasurementArray(double[] az, double[] ze, double[] dist, int[] status)
        {
            form.UpdateBackGndMeasurementArray(az, ze, dist, status);
        }

        /// <summary>
        /// Runs the parameterless combo search. Unlike most commands here, setBlocking(false) comes
        /// after the try, so blocking is cleared even when comboSearch throws.
        /// </summary>
        public void ComboSearch1()
        {
            // if tracker is NULL exit
            if (Globals.Tracker == null)
            {
                return;
            }

            // start combo search
            try
            {
                // set to block till command is completed    
                Globals.Tracker.setBlocking(true);

                Globals.Tracker.comboSearch();

            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }

            // set blocking flag to return upon handling of the command
            Globals.Tracker.setBlocking(false);
        }

        /// <summary>
        /// Follows the same pattern as ComboSearch1 and passes all six arguments unchanged to
        /// comboSearch.
        /// </summary>
        public void ComboSearch2(double azAbs, double zeAbs, double dist, double azTol, double zeTol, bool searchIfNeeded)
        {
            // if tracker is NULL exit
            if (Globals.Tracker == null)
            {
                return;
            }

            // start combo search
            try
            {
                // set to block till command is completed    
                Globals.Tracker.setBlocking(true);

                Globals.Tracker.comboSearch(azAbs, zeAbs, dist, azTol, zeTol, searchIfNeeded);

            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }

            // set blocking flag to return upon handling of the command
            Globals.Tracker.setBlocking(false);
        }

        /// <summary>
        /// Queries the tracker and caches the answer in sixDofCapable. On a tracker error it shows
        /// the message and returns the previously cached value, which is false if none was ever
        /// stored.
        /// </summary>
        public bool SixDofCapable()
        {
            try
            {
                sixDofCapable = Globals.Tracker.sixDofCapable();
            }
            catch (TrackerException Exc)
            {
                ShowException(Exc.getText());
            }
            return sixDofCapable;
        }

    }
}
