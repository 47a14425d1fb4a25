/*
 * Runs tracker operations on one worker thread and posts every result back to a Form1 through
 * BeginInvoke. Each queued command method stores a code in tCommand, plus any parameters in
 * fields, and sets m_hSuspendResumeEvent. RunThread wakes, copies the code, runs it against
 * Globals.Tracker and waits for the next Set, until the code is EXIT. CreateThread has to run
 * first, since it creates the events the command methods use. Disconnect waits for its own pass
 * and then ends the thread. Background measurements run instead on a new thread per start inside
 * BackGroundMeasurementsContainer and stop through a flag.
 */
using System;
using System.Threading;
using FARO.DeviceInterface;

namespace TrackerDriverDemo_VCSharp
{
    class WorkerMode
    {
        #region declarations
        /// <summary>
        /// Private command codes that match the public Commands enum through EXIT and add two combo
        /// search codes. Only the int value is kept, in tCommand.
        /// </summary>
        private enum TrackerCommands
        {
            NONE,
            CONNECT,
            DISCONNECT,
            IS_INITIALIZED,
            INITIALIZE,
            MOTORS_ON,
            TURN_MOTORS_ON,
            TRACKING_ON,
            TURN_TRACKING_ON,
            TARGET_PRESENT,
            DISTANCE_VALID,
            HOME,
            CMD_SEQUENCE,
            SEARCH,
            ABORT,
            AVAILABLE_APPS,
            RUN_APP,
            STOP_APPS,
            FOREGND_MEASURE,
            BACKGND_MEASURE,
            SIGHT_MODE,
            SUSPEND,
            RESUME,
            DONE,
            EXIT,
            COMBO_SEARCH_1,
            COMBO_SEARCH_2,
            TOTAL_COMMANDS,
        };

        /// <summary>
        /// Window that receives every status, cursor, message and measurement update, all posted
        /// through its BeginInvoke.
        /// </summary>
        public Form1 form;

        private Thread workerThread;
        /// <summary>
        /// Set by each command method to wake RunThread. As a manual-reset event it stays signalled
        /// until the worker resets it, so a Set made while the worker is busy is not lost.
        /// </summary>
        private ManualResetEvent m_hSuspendResumeEvent;
        /// <summary>
        /// Signalled by the worker only after a DISCONNECT pass while m_bCommandEventSet is true.
        /// Disconnect blocks on it.
        /// </summary>
        private ManualResetEvent m_hCommandDoneEvent;

        /// <summary>
        /// Single pending-command slot shared by the caller's thread and the worker. A second
        /// command written before the worker copies the first one replaces it.
        /// </summary>
        private int tCommand;
        /// <summary>
        /// Points per read. The measure passes act only on 1 and 10, and the value stays 1 until a
        /// start call passes another rate.
        /// </summary>
        private int nEventRate = 1;
        private string appName;
        private bool bMulti;
        /// <summary>
        /// Written by OnStopForegndMeasurements on another thread and polled by the continuous
        /// foreground loop.
        /// </summary>
        private bool bStopForegnd;
        /// <summary>
        /// True only while Disconnect is waiting, so the worker signals m_hCommandDoneEvent for
        /// that call alone.
        /// </summary>
        private bool m_bCommandEventSet;
        /// <summary>
        /// Latest background run, replaced on each background start.
        /// </summary>
        BackGroundMeasurementsContainer bkGndMeasurementsContainer;

        /// <summary>
        /// Static, so it is shared by every WorkerMode and read by the nested container. It stays
        /// false until SixDofCapable() succeeds, and while false every measurement goes through the
        /// overloads without rotations.
        /// </summary>
        private static bool sixDofCapable = false;


        #endregion

        #region members

        /// <summary>
        /// Only stores the form. CreateThread must follow before any command method, because the
        /// events are created there.
        /// </summary>
        public WorkerMode(Form1 form)
        {
            this.form = form;
        }


        /// <summary>
        /// Creates fresh events and starts RunThread, which blocks at once until the first command
        /// is set. Calling it again after Disconnect starts a new worker.
        /// </summary>
        public void CreateThread()
        {
            m_bCommandEventSet = false;
            m_hSuspendResumeEvent = new ManualResetEvent(false);
            m_hCommandDoneEvent = new ManualResetEvent(false);
            workerThread = new Thread(new ThreadStart(RunThread));
            workerThread.Start();
        }


        /// <summary>
        /// Command loop of the worker thread. It handles one command per pass and ends when it
        /// finds tCommand equal to EXIT.
        /// </summary>
        private void RunThread()
        {
            // Holds the new thread until some command method sets the event.
            m_hSuspendResumeEvent.WaitOne();

            while (tCommand != (int)TrackerCommands.EXIT)
            {
                // The event is reset as the pass begins, so a command given while this pass runs
                // keeps its Set and runs next.
                m_hSuspendResumeEvent.Reset();
                // Copied once so the whole pass, and the completion check after it, see the same
                // code even if a caller writes tCommand in the meantime.
                int runCommand = tCommand;
                switch (runCommand)
                {
                    case (int)TrackerCommands.CONNECT:
                        {
                            try
                            {
                                // Blocking is switched on before connecting. The connected flag is
                                // then read back from the tracker, whether or not connect threw.
                                Globals.Tracker.setBlocking(true);
                                Globals.Tracker.connect();
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            ResetWaitCursor();
                            UpdateConnectedFlag(Globals.Tracker.connected());
                        }
                        break;
                    case (int)TrackerCommands.DISCONNECT:
                        {
                            try
                            {
                                // setBlocking(false) runs only when disconnect returned without an
                                // exception.
                                Globals.Tracker.disconnect();
                                Globals.Tracker.setBlocking(false);
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            ResetWaitCursor();
                            UpdateConnectedFlag(Globals.Tracker.connected());
                        }
                        break;
                    case (int)TrackerCommands.CMD_SEQUENCE:
                        {
                            try
                            {
                                // Each step acts only when the tracker reports it is needed; for
                                // example, initialize runs only when initialized() is false. An
                                // exception stops the remaining steps, including homing.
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
                                // An invalid distance or a missing target is only reported, and
                                // the sequence still goes on to home.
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
                                Globals.Tracker.home(true);
                                UpdateStatusBar("Home done");
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            ResetWaitCursor();
                        }
                        break;
                    case (int)TrackerCommands.SEARCH:
                        {

                            try
                            {
                                // If move throws, search is not attempted.
                                Globals.Tracker.move(90, 90, 3, false);
                                Globals.Tracker.search(3);
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            ResetWaitCursor();
                        }
                        break;
                    case (int)TrackerCommands.AVAILABLE_APPS:
                        {
                            JObjectArray availableApps = null;
                            try
                            {
                                // A null result posts nothing. Otherwise each element is cast to
                                // string in order, and the whole array goes to the window in one
                                // post.
                                availableApps = Globals.Tracker.availableApplications();
                                if (availableApps != null)
                                {
                                    string[] data = new string[availableApps.numElements];
                                    for (int i = 0; i < availableApps.numElements; ++i)
                                    {
                                        data[i] = (string)availableApps.getElement(i);
                                    }
                                    UpdateAvailableAppsList(data);
                                }
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            ResetWaitCursor();
                        }
                        break;
                    case (int)TrackerCommands.RUN_APP:
                        {
                            try
                            {
                                // appName was stored by OnRunApplication before the event was set.
                                // The window hears of the start only if startApplicationFrame did
                                // not throw.
                                Globals.Tracker.startApplicationFrame(appName, "");
                                UpdateStartedAppsList(true, appName);
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            ResetWaitCursor();
                        }
                        break;
                    case (int)TrackerCommands.STOP_APPS:
                        {
                            JObjectArray startedApps = null;
                            try
                            {
                                // An exception from any stop ends the loop, so the remaining names
                                // are neither stopped nor sent.
                                startedApps = Globals.Tracker.startedApplications();
                                if (startedApps != null)
                                {
                                    // Every started application is stopped, whatever its name, and
                                    // its own name is sent to the window.
                                    for (int i = 0; i < startedApps.numElements; ++i)
                                    {
                                        string s = (string)startedApps.getElement(i);
                                        Globals.Tracker.stopApplicationFrame(s);
                                        UpdateStartedAppsList(false, s);
                                    }
                                }
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            ResetWaitCursor();
                        }
                        break;
                    case (int)TrackerCommands.FOREGND_MEASURE:
                        {
                            MeasurePointData mData = null;
                            try
                            {
                                // The measurement is configured and started once per pass. Which
                                // read follows depends on the pair nEventRate and bMulti.
                                NullStartTrigger startTrigger = new NullStartTrigger();
                                IntervalTrigger continueTrigger = new IntervalTrigger(2);
                                AverageFilter filter = new AverageFilter();
                                MeasureCfg cfg = new MeasureCfg(2000, filter, startTrigger, continueTrigger);

                                Globals.Tracker.setMeasureEventRate(nEventRate);
                                Globals.Tracker.startMeasurePoint(cfg);

                                // Rate 1 without continuous reads one point. Rate 10 without
                                // continuous reads one array. Rate 1 with continuous loops. Any
                                // other pair, such as rate 10 with continuous, reads nothing and
                                // goes straight to stopMeasurePoint.
                                if ((nEventRate == 1) && (!bMulti))
                                {
                                    mData = Globals.Tracker.readMeasurePointData();
                                    UpdateForeGndMeasurement(mData);
                                }
                                else if ((nEventRate == 10) && (!bMulti))
                                {
                                    // A single call returns an array, and each element is unpacked
                                    // into parallel arrays of numElements entries.
                                    JObjectArray objArray = Globals.Tracker.readMeasurePointData(nEventRate);
                                    int numElements = objArray.numElements;

                                    if (numElements > 0)
                                    {
                                        double[] az = new double[numElements];
                                        double[] ze = new double[numElements];
                                        double[] dist = new double[numElements];
                                        int[] status = new int[numElements];

                                        double[] A = new double[numElements];
                                        double[] B = new double[numElements];
                                        double[] C = new double[numElements];
                                        bool[] sixDofData = new bool[numElements];

                                        for (int i = 0; i < numElements; ++i)
                                        {
                                            // A null element leaves zero and false at index i, so
                                            // the arrays keep their length and stay aligned.
                                            mData = (MeasurePointData)objArray.getElement(i);
                                            if (mData != null)
                                            {
                                                az[i] = mData.azimuth();
                                                ze[i] = mData.zenith();
                                                dist[i] = mData.distance();
                                                status[i] = mData.status();
                                                // Rotations and the sixDofData flag are copied only
                                                // when the tracker was reported 6DOF capable.
                                                if (sixDofCapable)
                                                {
                                                    A[i] = mData.rotationA();
                                                    B[i] = mData.rotationB();
                                                    C[i] = mData.rotationC();
                                                    sixDofData[i] = mData.sixDofData();
                                                }
                                            }
                                        }
                                        if (sixDofCapable)
                                            UpdateForeGndMeasurementArray(az, ze, dist, A, B, C, status, sixDofData);
                                        else
                                            UpdateForeGndMeasurementArray(az, ze, dist, status);
                                    }
                                }
                                else if ((nEventRate == 1) && (bMulti))
                                {
                                    // Continuous mode keeps reading until
                                    // OnStopForegndMeasurements sets bStopForegnd from another
                                    // thread; each blocking read returns one point.
                                    while (!bStopForegnd)
                                    {
                                        // After OnStopForegndMeasurements sets the flag, the read
                                        // already in progress still completes, and its point is
                                        // posted before the loop ends.
                                        mData = Globals.Tracker.readMeasurePointData();
                                        UpdateForeGndMeasurement(mData);
                                    }
                                }
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            catch (JException je)
                            {
                                ShowException(je.Message);
                            }
                            // stopMeasurePoint has its own try, so it runs after a failed read as
                            // well as after a normal one.
                            try
                            {
                                Globals.Tracker.stopMeasurePoint();
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            ResetWaitCursor();
                        }
                        break;
                    case (int)TrackerCommands.COMBO_SEARCH_1:
                        {
                            try
                            {
                                Globals.Tracker.comboSearch();
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            ResetWaitCursor();
                        }
                        break;
                    case (int)TrackerCommands.COMBO_SEARCH_2:
                        {
                            try
                            {
                                // Reads the fields set by ComboSearch2. dist here is that field;
                                // the dist array in the measure case is a local of its own block.
                                Globals.Tracker.comboSearch(azAbs, zeAbs, dist, azTol, zeTol, searchIfNeeded);
                            }
                            catch (TrackerException e)
                            {
                                ShowException(e.getText());
                            }
                            ResetWaitCursor();
                        }
                        break;
                    // These codes have no work here, so a pass for them only clears the wait
                    // cursor.
                    case (int)TrackerCommands.NONE: break;
                    case (int)TrackerCommands.IS_INITIALIZED: break;
                    case (int)TrackerCommands.INITIALIZE: break;
                    case (int)TrackerCommands.MOTORS_ON: break;
                    case (int)TrackerCommands.TURN_MOTORS_ON: break;
                    case (int)TrackerCommands.TRACKING_ON: break;
                    case (int)TrackerCommands.TURN_TRACKING_ON: break;
                    case (int)TrackerCommands.ABORT: break;
                    case (int)TrackerCommands.BACKGND_MEASURE: break;
                    case (int)TrackerCommands.SIGHT_MODE: break;
                    case (int)TrackerCommands.SUSPEND: break;
                    case (int)TrackerCommands.RESUME: break;
                    case (int)TrackerCommands.DONE: break;
                    // Reached only if tCommand changes to EXIT between the loop check and the copy
                    // into runCommand.
                    case (int)TrackerCommands.EXIT: break;
                }
                // After every command the wait cursor is cleared.
                ResetWaitCursor();
                // Only a caller that asked for completion, currently Disconnect, is signalled, and
                // only when the disconnect pass itself finishes, not a pass that was still running.
                if (m_bCommandEventSet && runCommand == (int)TrackerCommands.DISCONNECT)
                {
                    m_hCommandDoneEvent.Set();
                }
                // When EXIT is already set, the wait is skipped so the loop check can end the
                // thread at once. Otherwise the worker sleeps until the next Set.
                if (tCommand != (int)TrackerCommands.EXIT)
                {
                    m_hSuspendResumeEvent.WaitOne();
                }
            }
            // Leaves the event unsignalled as the thread ends.
            m_hSuspendResumeEvent.Reset();
        }

        /// <summary>
        /// Drops a null point without posting. Otherwise it picks the rotation overload from the
        /// static sixDofCapable flag.
        /// </summary>
        private void UpdateForeGndMeasurement(MeasurePointData mData)
        {
            if (mData != null)
            {
                if (sixDofCapable)
                    UpdateForeGndMeasurement(mData.azimuth(), mData.zenith(), mData.distance(), mData.rotationA(), mData.rotationB(), mData.rotationC(), mData.status(), mData.sixDofData());
                else
                    UpdateForeGndMeasurement(mData.azimuth(), mData.zenith(), mData.distance(), mData.status());
            }
        }

        /// <summary>
        /// Like every queued command, it only records the code and wakes the worker, returning
        /// before the tracker call runs.
        /// </summary>
        public void Connect()
        {
            tCommand = (int)TrackerCommands.CONNECT;
            m_hSuspendResumeEvent.Set();
        }

        /// <summary>
        /// Runs synchronously for the caller. It blocks until the worker has finished the
        /// disconnect pass, then asks the thread to exit and waits for it to end. If the worker is
        /// inside a long pass, such as a continuous measurement, the caller also waits for that
        /// pass to return first.
        /// </summary>
        public void Disconnect()
        {
            tCommand = (int)TrackerCommands.DISCONNECT;
            // The flag and the reset come before Set, so the worker sees the request and an
            // earlier signal cannot release the wait early.
            m_bCommandEventSet = true;
            m_hCommandDoneEvent.Reset();
            m_hSuspendResumeEvent.Set();
            m_hCommandDoneEvent.WaitOne();
            m_bCommandEventSet = false;

            // After this the worker thread is gone, and further commands have no effect until
            // CreateThread runs again.
            tCommand = (int)TrackerCommands.EXIT;
            m_hSuspendResumeEvent.Set();
            // Each check waits up to 100 ms on the event, used here only as a timed pause, until
            // the thread is no longer alive.
            while ((workerThread != null) && (workerThread.IsAlive))
            {
                m_hSuspendResumeEvent.WaitOne(100);
            }
        }

        public void ExecuteCommandSequence()
        {
            tCommand = (int)TrackerCommands.CMD_SEQUENCE;
            m_hSuspendResumeEvent.Set();
        }

        public void StartSearch()
        {
            tCommand = (int)TrackerCommands.SEARCH;
            m_hSuspendResumeEvent.Set();
        }

        /// <summary>
        /// Not queued. abort is called on the caller's thread, so it can reach the tracker while
        /// the worker is still inside a blocking command.
        /// </summary>
        public void AbortCommand()
        {
            try
            {
                Globals.Tracker.abort();
            }
            catch (TrackerException e)
            {
                ShowException(e.getText());
            }
        }

        public void OnAvailableApplications()
        {
            tCommand = (int)TrackerCommands.AVAILABLE_APPS;
            m_hSuspendResumeEvent.Set();
        }

        public void OnRunApplication(string name)
        {
            tCommand = (int)TrackerCommands.RUN_APP;
            appName = name;
            m_hSuspendResumeEvent.Set();
        }

        public void OnStopApplication()
        {
            tCommand = (int)TrackerCommands.STOP_APPS;
            m_hSuspendResumeEvent.Set();
        }

        /// <summary>
        /// Chooses foreground or background from Globals.MeasurementType. Any value other than
        /// ForeGnd takes the background path.
        /// </summary>
        public void OnStartMeasurements(int nEventRate, bool continuous)
        {
            if (Globals.MeasurementType == (int)Globals.Measurements.ForeGnd)
                OnStartForegndMeasurements(nEventRate, continuous);
            else
                OnStartBackgndMeasurements(nEventRate, continuous);
        }

        /// <summary>
        /// Uses the same test as the start call, so if MeasurementType changes in between, the
        /// other path's stop is called.
        /// </summary>
        public void OnStopMeasurements()
        {
            if (Globals.MeasurementType == (int)Globals.Measurements.ForeGnd)
                OnStopForegndMeasurements();
            else
                OnStopBackgndMeasurements();
        }


        /// <summary>
        /// Clears bStopForegnd before waking the worker, so a stop from an earlier run does not end
        /// the new loop at once. The parameter shadows the field, hence this.nEventRate.
        /// </summary>
        public void OnStartForegndMeasurements(int nEventRate, bool continuous)
        {
            tCommand = (int)TrackerCommands.FOREGND_MEASURE;
            bMulti = continuous;
            bStopForegnd = false;
            this.nEventRate = nEventRate;
            m_hSuspendResumeEvent.Set();
        }

        /// <summary>
        /// Only sets the flag, and the foreground pass ends once its loop sees it. Reads that are
        /// not continuous do not check it.
        /// </summary>
        public void OnStopForegndMeasurements()
        {
            bStopForegnd = true;
        }

        /// <summary>
        /// Each call builds a new container and thread, apart from the worker thread, so a
        /// background run can use Globals.Tracker while a worker command is running. The field
        /// keeps only the latest container.
        /// </summary>
        public void OnStartBackgndMeasurements(int nEventRate, bool continuous)
        {
            bkGndMeasurementsContainer = new BackGroundMeasurementsContainer(form, this, continuous, nEventRate);

            Thread bkGndMeasurementsThread = new Thread(new ThreadStart(bkGndMeasurementsContainer.StartBkgndMeasurements));
            bkGndMeasurementsThread.Start();
        }

        /// <summary>
        /// Must follow OnStartBackgndMeasurements, since the field is null until then. Only the
        /// latest container's flag is set.
        /// </summary>
        public void OnStopBackgndMeasurements()
        {
            bkGndMeasurementsContainer.bStopBkgnd = true;
        }
        #endregion

        #region UpdateMethods

        /// <summary>
        /// Every update method packs its arguments into an object array in the delegate's parameter
        /// order. It posts the array with BeginInvoke, returning without waiting for the window.
        /// </summary>
        public void UpdateStatusBar(string s)
        {
            form.BeginInvoke(form.delegateUpdateStatusbar, new object[] { s });
        }

        public void UpdateAvailableAppsList(string[] s)
        {
            form.BeginInvoke(form.delegateUpdateAvailableAppsList, new object[] { s });
        }

        public void UpdateStartedAppsList(bool run, string s)
        {
            form.BeginInvoke(form.delegateUpdateStartedAppsList, new object[] { run, s });
        }

        /// <summary>
        /// Probe overloads carry the three rotations and sixDofData. The overloads without them are
        /// used while sixDofCapable is false.
        /// </summary>
        public void UpdateForeGndMeasurement(double az, double ze, double dist, double A, double B, double C, int status, bool sixDofData)
        {
            form.BeginInvoke(form.delegateUpdateForeGndMeasurementProbe, new object[] { az, ze, dist, A, B, C, status, sixDofData });
        }

        public void UpdateForeGndMeasurementArray(double[] az, double[] ze, double[] dist, double[] A, double[] B, double[] C, int[] status, bool[] sixDofData)
        {
            form.BeginInvoke(form.delegateUpdateForeGndMeasurementArrayProbe, new object[] { az, ze, dist, A, B, C, status, sixDofData });
        }

        public void UpdateForeGndMeasurement(double az, double ze, double dist, int status)
        {
            form.BeginInvoke(form.delegateUpdateForeGndMeasurement, new object[] { az, ze, dist, status });
        }

        public void UpdateForeGndMeasurementArray(double[] az, double[] ze, double[] dist, int[] status)
        {
            form.BeginInvoke(form.delegateUpdateForeGndMeasurementArray, new object[] { az, ze, dist, status });
        }

        /// <summary>
        /// The background overloads are public because the container calls them from its own thread
        /// rather than from RunThread.
        /// </summary>
        public void UpdateBackGndMeasurement(double az, double ze, double dist, double A, double B, double C, int status, bool sixDofData)
        {
            form.BeginInvoke(form.delegateUpdateBackGndMeasurementProbe, new object[] { az, ze, dist, A, B, C, status, sixDofData });
        }

        public void UpdateBackGndMeasurementArray(double[] az, double[] ze, double[] dist, double[] A, double[] B, double[] C, int[] status, bool[] sixDofData)
        {
            form.BeginInvoke(form.delegateUpdateBackGndMeasurementArrayProbe, new object[] { az, ze, dist, A, B, C, status, sixDofData });

        }

        public void UpdateBackGndMeasurement(double az, double ze, double dist, int status)
        {
            form.BeginInvoke(form.delegateUpdateBackGndMeasurement, new object[] { az, ze, dist, status });
        }

        public void UpdateBackGndMeasurementArray(double[] az, double[] ze, double[] dist, int[] status)
        {
            form.BeginInvoke(form.delegateUpdateBackGndMeasurementArray, new object[] { az, ze, dist, status });
        }

        private void UpdateConnectedFlag(bool connected)
        {
            form.BeginInvoke(form.delegateUpdateConnectedFlag, new object[] { connected });
        }

        /// <summary>
        /// The cursor reset is posted before the message, so the window is not left showing the
        /// wait cursor behind it.
        /// </summary>
        private void ShowException(String s)
        {
            ResetWaitCursor();
            form.BeginInvoke(form.delegateShowMessageBox, new object[] { s });
        }

        private void SetWaitCursor()
        {
            form.BeginInvoke(form.delegateSetWaitCursor);
        }

        private void ResetWaitCursor()
        {
            form.BeginInvoke(form.delegateResetWaitCursor);
        }

        /// <summary>
        /// Asks the tracker and caches the answer in the static flag that every measurement path
        /// reads. On an exception the previous value, false at first, is kept and returned.
        /// </summary>
        public bool SixDofCapable()
        {
            try
            {
                sixDofCapable = Globals.Tracker.sixDofCapable();
            }
            catch (TrackerException e)
            {
                ShowException(e.getText());
            }
            return sixDofCapable;
        }
        #endregion

        #region ComboSearch
        /// <summary>
        /// Arguments for COMBO_SEARCH_2, held here until the worker's pass reads them. Each
        /// ComboSearch2 call overwrites them.
        /// </summary>
        double azAbs = 0;
        double zeAbs = 0;
        double dist = 0;
        double azTol = 0;
        double zeTol = 0;
        bool searchIfNeeded = false;

        public void ComboSearch1()
        {
            tCommand = (int)TrackerCommands.COMBO_SEARCH_1;
            m_hSuspendResumeEvent.Set();
        }

        /// <summary>
        /// All fields are written before tCommand and Set, so the pass sees a complete set of
        /// arguments.
        /// </summary>
        public void ComboSearch2(double azAbs, double zeAbs, double dist, double azTol, double zeTol, bool searchIfNeeded)
        {
            this.azAbs = azAbs;
            this.zeAbs = zeAbs;
            this.dist = dist;
            this.azTol = azTol;
            this.zeTol = zeTol;
            this.searchIfNeeded = searchIfNeeded;
            tCommand = (int)TrackerCommands.COMBO_SEARCH_2;
            m_hSuspendResumeEvent.Set();
        }
        #endregion

        #region BackGroundMeasurementsContainer
        /// <summary>
        /// One background measurement run. Its fields are copied at construction, so a later start
        /// does not alter a run in progress. As a nested class it can call WorkerMode's private
        /// ShowException and read the static sixDofCapable.
        /// </summary>
        class BackGroundMeasurementsContainer
        {
            /// <summary>
            /// Written by OnStopBackgndMeasurements on another thread and polled by the continuous
            /// loop.
            /// </summary>
            public bool bStopBkgnd;

            private Form1 form;
            private bool bMulti;
            int nEventRate;
            WorkerMode workerMode;


            public BackGroundMeasurementsContainer(Form1 form, WorkerMode workerMode, bool bMulti, int nEventRate)
            {
                this.form = form;
                this.bMulti = bMulti;
                this.nEventRate = nEventRate;
                this.workerMode = workerMode;
            }


            /// <summary>
            /// Thread entry for one run, which does nothing when Globals.Tracker is null. It
            /// follows the foreground pass but uses the background tracker calls and its own
            /// configuration.
            /// </summary>
            public void StartBkgndMeasurements()
            {
                if (Globals.Tracker == null)
                {
                    return;
                }

                JObjectArray objArray = null;
                MeasurePointData mData = null;
                try
                {
                    NullStartTrigger startTrigger = new NullStartTrigger();
                    IntervalTrigger continueTrigger = new IntervalTrigger(0.25);
                    AverageFilter filter = new AverageFilter();
                    MeasureCfg cfg = new MeasureCfg(20, filter, startTrigger, continueTrigger);

                    Globals.Tracker.setBkndMeasureEventRate(nEventRate);
                    // Background reads are switched to blocking for this run and switched back in
                    // the cleanup below.
                    Globals.Tracker.setBkndMeasureBlocking(true);
                    Globals.Tracker.startBkndMeasurePoint(cfg);

                    // Same selection as the foreground case: rate 1 single point, rate 10 single
                    // array, rate 1 continuous. Any other pair reads nothing.
                    if ((nEventRate == 1) && (!bMulti))
                    {
                        mData = Globals.Tracker.readBkndMeasurePointData();
                        UpdateBackGndMeasurement(mData);
                    }
                    else if ((nEventRate == 10) && (!bMulti))
                    {
                        objArray = Globals.Tracker.readBkndMeasurePointData(nEventRate);
                        int numElements = objArray.numElements;

                        if (numElements > 0)
                        {
                            double[] az = new double[numElements];
                            double[] ze = new double[numElements];
                            double[] dist = new double[numElements];
                            int[] status = new int[numElements];

                            double[] A = new double[numElements];
                            double[] B = new double[numElements];
                            double[] C = new double[numElements];
                            bool[] sixDofData = new bool[numElements];

                            for (int i = 0; i < numElements; ++i)
                            {
                                // A null element leaves defaults at index i, as in the foreground
                                // case.
                                mData = (MeasurePointData)objArray.getElement(i);
                                if (mData != null)
                                {
                                    az[i] = mData.azimuth();
                                    ze[i] = mData.zenith();
                                    dist[i] = mData.distance();
                                    status[i] = mData.status();
                                    if (sixDofCapable)
                                    {
                                        A[i] = mData.rotationA();
                                        B[i] = mData.rotationB();
                                        C[i] = mData.rotationC();
                                        sixDofData[i] = mData.sixDofData();
                                    }
                                }
                            }
                            if (sixDofCapable)
                                workerMode.UpdateBackGndMeasurementArray(az, ze, dist, A, B, C, status, sixDofData);
                            else
                                workerMode.UpdateBackGndMeasurementArray(az, ze, dist, status);
                        }
                    }
                    else if ((nEventRate == 1) && (bMulti))
                    {
                        // The stop flag is checked only between reads, so the point from a read in
                        // progress is still posted.
                        while (!bStopBkgnd)
                        {
                            mData = Globals.Tracker.readBkndMeasurePointData();
                            UpdateBackGndMeasurement(mData);
                        }
                    }
                }
                catch (TrackerException e)
                {
                    workerMode.ShowException(e.getText());
                }
                catch (JException je)
                {
                    workerMode.ShowException(je.Message);
                }
                // Runs after success or failure. If stopBkndMeasurePoint throws, blocking is not
                // switched back.
                try
                {
                    Globals.Tracker.stopBkndMeasurePoint();
                    Globals.Tracker.setBkndMeasureBlocking(false);
                }
                catch (TrackerException e)
                {
                    workerMode.ShowException(e.getText());
                }
            }

            /// <summary>
            /// Same as the foreground helper, but it posts through the owning WorkerMode's
            /// background overloads.
            /// </summary>
            private void UpdateBackGndMeasurement(MeasurePointData mData)
            {
                if (mData != null)
                {
                    if (sixDofCapable)
                        workerMode.UpdateBackGndMeasurement(mData.azimuth(), mData.zenith(), mData.distance(), mData.rotationA(), mData.rotationB(), mData.rotationC(), mData.status(), mData.sixDofData());
                    else
                        workerMode.UpdateBackGndMeasurement(mData.azimuth(), mData.zenith(), mData.distance(), mData.status());
                }
            }

        }
        #endregion
    }
}
