/*
 * Drives a laser tracker through the shared Globals.Tracker object on behalf of a Windows Forms
 * window, and routes the tracker's callbacks back to that window. Public methods connect and
 * disconnect, run a start-up sequence that waits at each action, toggle motors and sight mode,
 * change targets, search, manage tracker applications and start or stop foreground and background
 * measurements. Nested listener classes receive the tracker's events, read any data they carry and
 * pass results to the form through the Update and Show methods, which post each call with
 * BeginInvoke. ExecuteCommand and TrackerCmdCompleteListener share waitingForEvent and
 * cmdCompleteEvent to turn asynchronous completions into waits. The measurement listeners read the
 * static sixDofCapable flag, and AddListeners must run before Connect or any other use of
 * cmdCompleteListener.
 */
using System.Threading;
using System.Windows.Forms;

using FARO.DeviceInterface;

namespace TrackerDriverDemo_VCSharp
{
	class ListenerMode
	{
		//variables
		Form1							form;
		/// <summary>
		/// Set by ExecuteCommand just before a waited command is issued, and cleared by
		/// TrackerCmdCompleteListener when it signals cmdCompleteEvent, so completions that nobody
		/// is waiting for leave the event alone.
		/// </summary>
		bool							waitingForEvent;
		/// <summary>
		/// Signaled by TrackerCmdCompleteListener.commandComplete. A ManualResetEvent stays
		/// signaled until it is Reset, which is why every waiting case in ExecuteCommand resets it
		/// before issuing its command.
		/// </summary>
		ManualResetEvent				cmdCompleteEvent;

		//listener variables
		TrackerConnectListener			connectListener;
		/// <summary>
		/// Registered with the tracker in AddListeners. Its showCmdCompleteExp switch decides
		/// whether command failures pop up a message: Connect and OnStopApplication turn it on, and
		/// OnRunApplication turns it off.
		/// </summary>
		TrackerCmdCompleteListener		cmdCompleteListener;
		TrackerStatuslistener			statuslistener;
		TrackerChangelistener			changelistener;
		SearchCmdCompleteListener		searchCmdCompleteListener;
		TrackerApplicationListener		trackerApplicationListener;
		ForegndCmdCompleteListener		foregndCmdCompleteListener;
		/// <summary>
		/// measureDataListener and bkndMeasureDataListener are created in AddListeners, but each is
		/// registered only when the matching measurement starts and unregistered when it stops.
		/// </summary>
		TrackerMeasureDataListener		measureDataListener;
		TrackerBkndMeasureDataListener	bkndMeasureDataListener;

		//target variables
		double[]	    targetDiameters = new double[] {0.0127, 0.022225, 0.0381};
		/// <summary>
		/// Parallel to targetDiameters: the same index gives an SMR's diameter and its display
		/// name, and ChangeTarget uses a Targets value cast to int as that index. Example: index 1
		/// pairs 0.022225 with "SMR 0.875 in".
		/// </summary>
		string[]		targetTypes = new string[] {"SMR 0.500 in","SMR 0.875 in", "SMR 1.500 in"};


        /// <summary>
        /// Static, so every ListenerMode and all nested listeners share one value. It stays false
        /// until SixDofCapable() reads it from the tracker, and the measurement listeners use it to
        /// decide whether rotation data is read and which form update is called.
        /// </summary>
        static bool sixDofCapable;

		//Constructor
		public ListenerMode(Form1 form1)
		{
			this.form = form1;
		}
		
		//Add 
		public void AddListeners()
		{
			// Only the connect and command-complete listeners are registered here. The other
			// objects are created now so that later methods can register or remove them, and these
			// fields must be set before Connect, ExecuteCommand's waits or OnRunApplication use
			// them.
			connectListener = new TrackerConnectListener(this);
			searchCmdCompleteListener = new SearchCmdCompleteListener(this);
			measureDataListener = new TrackerMeasureDataListener(this);
			foregndCmdCompleteListener = new ForegndCmdCompleteListener(this);
			bkndMeasureDataListener = new TrackerBkndMeasureDataListener(this);
			cmdCompleteListener = new TrackerCmdCompleteListener(this);

		    Globals.Tracker.addConnectListener(connectListener);
		    Globals.Tracker.addCommandCompleteListener(cmdCompleteListener);
		}

		/// <summary>
		/// Unregisters the two listeners that AddListeners registered and drops all six references.
		/// Afterwards, Connect, OnRunApplication and OnStopApplication would dereference a null
		/// cmdCompleteListener until AddListeners runs again.
		/// </summary>
		public void RemoveListeners()
		{
			Globals.Tracker.removeConnectListener(connectListener);
			Globals.Tracker.removeCommandCompleteListener(cmdCompleteListener);

			connectListener = null;
			searchCmdCompleteListener = null;
			foregndCmdCompleteListener = null;
			measureDataListener = null;
			bkndMeasureDataListener = null;
			cmdCompleteListener = null;
		}

		//Connect
		public void Connect()
		{
			if (Globals.Tracker == null)
				return;
		
			form.SetWaitCursor();
		    // Turns pop-ups for failed commands back on before connecting. The connection result
		    // arrives later in TrackerConnectListener, which resets the wait cursor and updates
		    // the connected flag.
		    cmdCompleteListener.showCmdCompleteExp(true);
            Globals.Tracker.connect();
		}

		public void Disconnect()
		{
			if (Globals.Tracker == null)
				return;

			form.SetWaitCursor();
			// The wait cursor is reset in TrackerConnectListener once the tracker reports the
			// disconnect.
			Globals.Tracker.disconnect();
		}

		//Command Sequence
		public void ExecuteCommandSequence()
		{
            // Each check runs before its action, so an action runs only when its query returns
            // false, and each action blocks inside ExecuteCommand until its completion arrives.
            // Target presence and distance validity are only reported on the status bar; HOME runs
            // whatever they return. Example: an initialized tracker with motors off skips
            // INITIALIZE and runs TURN_MOTORS_ON.
            if (Globals.Tracker == null)
                return;

			form.SetWaitCursor();
			// A fresh unsignaled event is created for each sequence, and the last one is released.
			// ExecuteCommand waits on this field for INITIALIZE, TURN_MOTORS_ON, TURN_TRACKING_ON
			// and HOME, so it must be set before any of those run.
			if (cmdCompleteEvent != null)
				cmdCompleteEvent.Close();
			cmdCompleteEvent = new ManualResetEvent(false);

			//Check if intialized
			if(!ExecuteCommand(Commands.IS_INITIALIZED))
			{
				//Initialize
				ExecuteCommand(Commands.INITIALIZE);
			}

			//Check if motors on
			if(!ExecuteCommand(Commands.MOTORS_ON))
			{
				//Turn motors On
				ExecuteCommand(Commands.TURN_MOTORS_ON);
			}

			//Check if tracking on
			if(!ExecuteCommand(Commands.TRACKING_ON))
			{
				//Turn tracking on
				ExecuteCommand(Commands.TURN_TRACKING_ON);
			}

			//Check if target is present
			ExecuteCommand(Commands.TARGET_PRESENT);

			//Check if distance is valid
			ExecuteCommand(Commands.DISTANCE_VALID);

			//Move to Home
			ExecuteCommand(Commands.HOME);
			// Reached only after HOME's wait returns, so the cursor is restored once homing has
			// reported completion.
			form.ResetWaitCursor();
		}

		/// <summary>
		/// Returns the tracker's answer for the four query commands. The action commands leave
		/// bCmdState false, so their return value carries no result, and commands without a case
		/// also return false. Action cases set waitingForEvent, Reset the event, issue the call and
		/// then WaitOne with no timeout. They therefore return only after
		/// TrackerCmdCompleteListener signals, which it also does when the completion carries an
		/// exception.
		/// </summary>
		public bool ExecuteCommand(Commands Cmd)
		{
			if (Globals.Tracker == null)
				return false;

			bool bCmdState = false;

			//Execute Command Sequence
		    switch (Cmd)
		    {
		        case Commands.IS_INITIALIZED:
		            form.UpdateCmdSeqDlgStatusBar("Checking if Tracker is initialized");
		            bCmdState = Globals.Tracker.initialized();
		            if (bCmdState)
		                form.UpdateCmdSeqDlgStatusBar("Tracker is initialized");
		            break;

		        case Commands.INITIALIZE:
		            form.UpdateCmdSeqDlgStatusBar("Tracker not initialized, Initializing");
		            waitingForEvent = true;
		            // Reset before the call clears any signal left by an earlier completion;
		            // otherwise WaitOne would return at once. Because waitingForEvent is set
		            // before the call, a completion that arrives quickly is still caught.
		            cmdCompleteEvent.Reset();
		            Globals.Tracker.initialize();
		            cmdCompleteEvent.WaitOne();
		            break;

		        case Commands.MOTORS_ON:
		            form.UpdateCmdSeqDlgStatusBar("Checking motor state");
		            bCmdState = Globals.Tracker.motorsOn();
		            if (bCmdState)
		                form.UpdateCmdSeqDlgStatusBar("Motors are on");
		            break;

		        case Commands.TURN_MOTORS_ON:
		            form.UpdateCmdSeqDlgStatusBar("Motors turned off, turning on");
		            waitingForEvent = true;
		            cmdCompleteEvent.Reset();
		            Globals.Tracker.changeMotorState(true);
		            cmdCompleteEvent.WaitOne();
		            form.UpdateCmdSeqDlgStatusBar("Turned on motors");
		            break;

		        case Commands.TRACKING_ON:
		            form.UpdateCmdSeqDlgStatusBar("Checking tracking state");
		            bCmdState = Globals.Tracker.trackingOn();
		            if (bCmdState)
		                form.UpdateCmdSeqDlgStatusBar("Tracking is on");
		            break;

		        case Commands.TURN_TRACKING_ON:
		            form.UpdateCmdSeqDlgStatusBar("Tracking turned off, turning on");
		            waitingForEvent = true;
		            cmdCompleteEvent.Reset();
		            Globals.Tracker.changeTrackingState(true);
		            cmdCompleteEvent.WaitOne();
		            form.UpdateCmdSeqDlgStatusBar("Turned on tracking");
		            break;

		        case Commands.TARGET_PRESENT:
		            form.UpdateCmdSeqDlgStatusBar("Checking if Target present");
		            bCmdState = Globals.Tracker.targetPresent();
		            if (!bCmdState)
		                form.UpdateCmdSeqDlgStatusBar("Target not present");
		            else
		                form.UpdateCmdSeqDlgStatusBar("Target present");
		            break;

		        case Commands.DISTANCE_VALID:
		            form.UpdateCmdSeqDlgStatusBar("Checking if Distance is valid");
		            bCmdState = Globals.Tracker.targetLocationValid();
		            if (!bCmdState)
		                form.UpdateCmdSeqDlgStatusBar("Distance Invalid");
		            else
		                form.UpdateCmdSeqDlgStatusBar("Distance valid");
		            break;

		        case Commands.HOME:
		            form.UpdateCmdSeqDlgStatusBar("Homing Tracker");
		            waitingForEvent = true;
		            cmdCompleteEvent.Reset();
		            Globals.Tracker.home(true);
		            cmdCompleteEvent.WaitOne();
		            form.UpdateCmdSeqDlgStatusBar("Home done");
		            break;
		    }

			return bCmdState;
		}

		//Async Status Monitoring and Control
		public void StartAsyncMsgs()
		{
			// The listeners are added before startAsync so that the status and change events that
			// follow reach them. startAsync runs with blocking switched on, and blocking is
			// switched off again afterwards.
			try
			{
				statuslistener = new TrackerStatuslistener(this);
				changelistener = new TrackerChangelistener(this);
				Globals.Tracker.addStatusListener(statuslistener);
				Globals.Tracker.addChangeListener(changelistener);

				Globals.Tracker.setBlocking(true);
				Globals.Tracker.startAsync();
				Globals.Tracker.setBlocking(false);
			}
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		public void StopAsyncMsgs()
		{
			try
			{
				// The null checks let StopAsyncMsgs run when the listeners were never added or
				// were already removed. Each field is cleared, so a second call skips the removal.
				if (statuslistener != null)
				{
					Globals.Tracker.removeStatusListener(statuslistener);
					statuslistener = null;
				}
			
				if (changelistener != null)
				{
					Globals.Tracker.removeChangeListener(changelistener);
					changelistener = null;
				}

				Globals.Tracker.setBlocking(true);
				Globals.Tracker.stopAsync();
				Globals.Tracker.setBlocking(false);
			}
			
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		/// <summary>
		/// The state read here is handed back to the caller through the ref parameter.
		/// </summary>
		public void GetAsyncCommandStatus(Commands cmd, ref bool state)
		{
			if (Globals.Tracker == null)
				return;

			// When the tracker is null, the command has no case here, or a TrackerException is
			// thrown, state keeps the value the caller passed in.
			try
			{
				//Execute Command Sequence

				switch (cmd)
				{
						//Read Motor On State
					case Commands.MOTORS_ON:
						state = Globals.Tracker.motorsOn();
						break;
					
						//Read Distance Validation
					case Commands.DISTANCE_VALID:
						state = Globals.Tracker.targetLocationValid();
						break;
					
						//Read Sight Mode
					case Commands.SIGHT_MODE:
						// True means backsight orientation, the same reading that
						// TrackerChangelistener shows as BACK.
						state = Globals.Tracker.backsightOrientation(); 
						break;

				}
			}
		
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		/// <summary>
		/// Maps the tracker's current target to a display name. An SMR's diameter is compared
		/// exactly with targetDiameters and the name at the same index is returned; a mirror target
		/// gives "SMM" and a six-DOF target gives "SixDof". Example: 0.0127 matches index 0 and
		/// returns "SMR 0.500 in", while 0.0128 matches nothing and reaches the fallback.
		/// </summary>
		public string OnGetTargetAsyncStatus()
		{
            TargetType target = Globals.Tracker.targetType();

            if (target != null)
			{
				SMRTargetType smrTarget = target as SMRTargetType;
				if (smrTarget != null)
				{
					double diameter = smrTarget.getDiameter();
					for (int i = 0; i < targetDiameters.Length; i++)
					{
						if (targetDiameters[i] == diameter)
							return targetTypes[i];
					}
				}
				else
				{
					var mirrorTarget = target as MirrorTargetType;
					if (mirrorTarget != null)
                      return "SMM";
					else
                    {
						var sixdof = target as SixDofTargetType;
						if (sixdof != null)
							return "SixDof";						
					}
				}
			}
			// The fallback for no target, for an SMR whose diameter matches no table entry, or for
			// an unknown type is the SMR_1_5 entry, "SMR 1.500 in".
			return targetTypes[(int)Targets.SMR_1_5];
		}

		public void ExecuteAsyncCommand(Commands Cmd)
		{

			if (Globals.Tracker == null)
				return;

			try
			{
				switch (Cmd)
				{

					// TURN_MOTORS_ON toggles the motors rather than only turning them on. Example:
					// motorsOn() returning true gives newState false, and the motors are switched
					// off.
					case Commands.TURN_MOTORS_ON:
						{
							//Change state
							bool newState;
							if (Globals.Tracker.motorsOn())
								newState = false;
							else
								newState = true;
							// Blocking is on only for the duration of the single tracker call, the
							// same pairing used by the other toggles in this class.
							Globals.Tracker.setBlocking(true);
							Globals.Tracker.changeMotorState(newState);
							Globals.Tracker.setBlocking(false);
							break;
						}
					case Commands.SIGHT_MODE:
						Globals.Tracker.setBlocking(true);
						Globals.Tracker.toggleSightOrientation();
						Globals.Tracker.setBlocking(false);
						break;
				}
			}//End try
			catch(TrackerException x)
			{
				// Blocking is switched off here as well, so a failed change does not leave
				// blocking mode on for later calls.
				Globals.Tracker.setBlocking(false);
				ShowException(x.getText());
			}//End catch
		}

		/// <summary>
		/// The three SMR values are cast to int and used as indexes into targetDiameters, so their
		/// numeric values must stay within 0 to 2, in the table's order. SMM gives a mirror target,
		/// and every other value, not only SIXDOF, gives a six-DOF target.
		/// </summary>
		public void ChangeTarget(Targets target)
		{
			try
			{
				if (target == Targets.SMR_1_2 || 
					target == Targets.SMR_7_8 || 
					target == Targets.SMR_1_5)
				{
					SMRTargetType targetType = new SMRTargetType(targetDiameters[(int)target]);
					Globals.Tracker.changeTargetType(targetType);

				}
				else if (target == Targets.SMM)
				{
					MirrorTargetType targetType = new MirrorTargetType();
					Globals.Tracker.changeTargetType(targetType);
				}
				else
				{
					SixDofTargetType targetType = new SixDofTargetType();
					Globals.Tracker.changeTargetType(targetType);
				}
			}//End try
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}//End catch
		}

		//Search
		public void StartSearch()
		{
            if (Globals.Tracker == null)
                return;

			//Move to AZ=90 and ZE = 90
			try
			{
				// A TrackerException from move skips the search and is shown instead.
				Globals.Tracker.move(90, 90, 3, false);
				Globals.Tracker.search(3);
			}

			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		//Cmd Control
		public void AbortCommand()
		{
			try
			{
				Globals.Tracker.abort();
			}

			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		//Applications
		public void OnAvailableApplications()
		{
            if (Globals.Tracker == null)
                return;

			JObjectArray appsCollection = null;

			try
			{
				appsCollection = Globals.Tracker.availableApplications();

				if (appsCollection != null)
				{
                    // Each element is cast to string, so the collection must hold strings. The
                    // copied array goes to the form through UpdateAvailableAppsList, and an empty
                    // collection sends an empty array.
                    string[] appList = new string[appsCollection.numElements];
					for (int i = 0; i < appsCollection.numElements; i++)
					{
						appList[i] = (string)appsCollection.getElement(i);
					}
					UpdateAvailableAppsList(appList);
				}
			}
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		public void OnRunApplication(string appName)
		{
			// Pop-ups for failed commands are turned off while an application runs, and
			// OnStopApplication turns them back on. cmdCompleteListener must already exist, which
			// AddListeners ensures.
			try
			{
				//Add Command completion Listener
				cmdCompleteListener.showCmdCompleteExp(false);
				
				Globals.Tracker.startApplicationFrame(appName, "");
			}
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		public void OnStopApplication()
		{
			if (Globals.Tracker == null)
				return;

			JObjectArray startedApps = null;

			try
			{
				startedApps = Globals.Tracker.startedApplications();
                if (startedApps != null)
				{
						
					// Each started application is stopped in its own try block, so a failure on
					// one is shown and the loop moves on to the rest.
					for (int i = 0; i < startedApps.numElements; i++)
					{
                        var appItemString = (string)startedApps.getElement(i);
                        try
                        {
                            Globals.Tracker.setBlocking(true);
                            Globals.Tracker.stopApplicationFrame(appItemString);
                            Globals.Tracker.setBlocking(false);
                        }
                        catch(TrackerException x)
                        {
                            ShowException(x.getText());
                        }
						
					}
				}
				// Runs after the loop even when some stops failed, and also when startedApps is
				// null. It restores the pop-ups that OnRunApplication turned off.
				cmdCompleteListener.showCmdCompleteExp(true);
			}
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		/// <summary>
		/// Application start and stop events then arrive in TrackerApplicationListener, which
		/// updates the form's list of started applications.
		/// </summary>
		public void AddListenersforApps()
		{
			trackerApplicationListener = new TrackerApplicationListener(this);
			if (trackerApplicationListener != null)
            {
                Globals.Tracker.addApplicationListener(trackerApplicationListener);
            }
		}

		/// <summary>
		/// Must follow AddListenersforApps, and the field is cleared afterwards.
		/// </summary>
		public void RemoveListenersofApps()
		{
            Globals.Tracker.removeApplicationListener(trackerApplicationListener);
			if (trackerApplicationListener != null)
			{
				trackerApplicationListener = null;
			}
		}

		//Measurements
		public void OnStartMeasurements(int nEventRate)
		{
			// A MeasurementType of ForeGnd selects foreground measurement; any other value selects
			// background.
			if (Globals.MeasurementType == (int)Globals.Measurements.ForeGnd)
				OnStartForegndMeasurements(nEventRate);
			else
				OnStartBackgndMeasurements(nEventRate);
		}

		/// <summary>
		/// Reads Globals.MeasurementType again, so it must still hold the value used at start;
		/// otherwise the stop for the other mode runs instead.
		/// </summary>
		public void OnStopMeasurements()
		{
			if (Globals.MeasurementType == (int)Globals.Measurements.ForeGnd)
				OnStopForegndMeasurements();
			else
				OnStopBackgndMeasurements();		
		}

		//Foreground
		public void OnStartForegndMeasurements(int nEventRate)
		{
			if (Globals.Tracker == null)
				return;

			// The listener is added and the event rate set before startMeasurePoint, so the first
			// data event finds both in place. The listener then reads exactly getMeasureEventRate
			// points per event.
			try
			{
				//Create measurement configuration
				NullStartTrigger		nullTrigger = new NullStartTrigger();
		        IntervalTrigger			intervalTrigger = new IntervalTrigger(2);
		        AverageFilter			averageFilter = new AverageFilter();
				MeasureCfg				measureCfg = new MeasureCfg(2000, averageFilter,
									                    nullTrigger, intervalTrigger); //NOTE: NumPoints must be greater than 0
		        
				//Add a listener
				Globals.Tracker.addMeasureDataListener(measureDataListener);
		        
				//Set event rate
				Globals.Tracker.setMeasureEventRate(nEventRate);
		        
				//Start measurement
				Globals.Tracker.startMeasurePoint(measureCfg);
			}
			
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
            catch (JException x)
            {
                // JException is reported through its Message property, unlike TrackerException,
                // which uses getText.
                ShowException(x.Message);
            }
		}

		public void OnStopForegndMeasurements()
		{
			if (Globals.Tracker == null)
				return;

			// The listener is removed before the stop, so no data events reach it once stopping
			// begins.
			try
			{
				Globals.Tracker.removeMeasureDataListener(measureDataListener);
				Globals.Tracker.stopMeasurePoint();
			}
			
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		/// <summary>
		/// Unregisters foregndCmdCompleteListener, which also removes itself after a completion
		/// that carries no exception.
		/// </summary>
		public void OnRemoveForegndCmdCompleteListener()
		{
            Globals.Tracker.removeCommandCompleteListener(foregndCmdCompleteListener);
		}

		//Background
		public void OnStartBackgndMeasurements(int nEventRate)
		{
			if (Globals.Tracker == null)
				return;

			// Follows the foreground order of listener, then event rate, then start, but uses the
			// background variant of each call and a configuration of 20 points with an interval of
			// 0.25.
			try
			{
				//Create measurement configuration (Construct method without blocking arguments)
				NullStartTrigger	nullTrigger = new NullStartTrigger();
		        IntervalTrigger		intervalTrigger = new IntervalTrigger(0.25);
		        AverageFilter		averageFilter = new AverageFilter();
				MeasureCfg			measureCfg = new MeasureCfg(20, averageFilter,
									                    nullTrigger, intervalTrigger); //NOTE: NumPoints must be greater than 0
		        
				//Add a listener
				Globals.Tracker.addBkndMeasureDataListener(bkndMeasureDataListener);
		        
				//Set event rate
				Globals.Tracker.setBkndMeasureEventRate(nEventRate);

				//Start measurement
				Globals.Tracker.startBkndMeasurePoint(measureCfg);
				
			}
			
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
            catch (JException x)
            {
                ShowException(x.Message);
            }
		}

		public void OnStopBackgndMeasurements()
		{
			if (Globals.Tracker == null)
				return;

			// Stops with blocking on and only then removes the listener, the reverse of the order
			// in OnStopForegndMeasurements.
			try
			{
				Globals.Tracker.setBlocking(true);
				Globals.Tracker.stopBkndMeasurePoint();
				Globals.Tracker.setBlocking(false);

				Globals.Tracker.removeBkndMeasureDataListener(bkndMeasureDataListener);
			}
			
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		//Invoke methods
		public void UpdateStatusBar(string s)
		{
			// BeginInvoke queues the delegate on the form's UI thread and returns at once.
			// Callbacks therefore never touch controls directly and never wait for the form.
			form.BeginInvoke(form.delegateUpdateStatusbar, s);
		}

		public void UpdateAvailableAppsList(string[] s)
		{
			// The cast to object keeps the string array as a single argument. Passed bare, the
			// array would fill BeginInvoke's params object[], and each string would become a
			// separate argument.
			form.BeginInvoke(form.delegateUpdateAvailableAppsList, (object)s);
		}

		public void UpdateStartedAppsList(bool run, string s)
		{			
			form.BeginInvoke(form.delegateUpdateStartedAppsList, run, s);
		}
        //Overloaded function for 6DofData
        public void UpdateForeGndMeasurement(double az, double ze, double dist, double A, double B, double C, int status, bool sixDofData)
        {
            form.BeginInvoke(form.delegateUpdateForeGndMeasurementProbe, az, ze, dist, A, B, C, status, sixDofData);

        }
        public void UpdateForeGndMeasurementArray(double[] az, double[] ze, double[] dist, double[] A, double[] B, double[] C, int[] status, bool[] sixDofData)
        {
            // The arrays are passed by reference and read later on the UI thread, so the caller
            // must not change them after this call. The data listeners allocate new arrays for
            // every event.
            form.BeginInvoke(form.delegateUpdateForeGndMeasurementArrayProbe, az, ze, dist, A, B, C, status, sixDofData);

        }

        //Non-6DofData
		public void UpdateForeGndMeasurement(double az, double ze, double dist, int status)
		{			
			form.BeginInvoke(form.delegateUpdateForeGndMeasurement, az, ze, dist, status);

		}
		public void UpdateForeGndMeasurementArray(double[] az, double[] ze, double[] dist, int[] status)
		{
			form.BeginInvoke(form.delegateUpdateForeGndMeasurementArray, az, ze, dist, status);
		}

        public void UpdateBackGndMeasurement(double az, double ze, double dist, double A, double B, double C, int status, bool sixDofData)
        {
            form.BeginInvoke(form.delegateUpdateBackGndMeasurementProbe, az, ze, dist, A, B, C, status, sixDofData);

        }
        public void UpdateBackGndMeasurementArray(double[] az, double[] ze, double[] dist, double[] A, double[] B, double[] C, int[] status, bool[] sixDofData)
        {
            form.BeginInvoke(form.delegateUpdateBackGndMeasurementArrayProbe, az, ze, dist, A, B, C, status, sixDofData);

        }


        //Non-SixDofData
		public void UpdateBackGndMeasurement(double az, double ze, double dist, int status)
		{			
			form.BeginInvoke(form.delegateUpdateBackGndMeasurement, az, ze, dist, status);

		}
		public void UpdateBackGndMeasurementArray(double[] az, double[] ze, double[] dist, int[] status)
		{			
			form.BeginInvoke(form.delegateUpdateBackGndMeasurementArray, az, ze, dist, status);
		}

		public void UpdateConnectedFlag(bool connected)
		{
			form.BeginInvoke(form.delegateUpdateConnectedFlag, connected);
		}

		/// <summary>
		/// Every exception handler in the class reports through here, so errors reach a message box
		/// on the UI thread without blocking the tracker callback.
		/// </summary>
		public void ShowException(string s)
		{
			form.BeginInvoke(form.delegateShowMessageBox, s);
		}

		public void UpdateMotorStatus(string s1, string s2)
		{
			form.BeginInvoke(form.delegateMotorStatusChanged, s1, s2);
		}

		public void UpdateDistanceStatus(string s1, string s2)
		{
			form.BeginInvoke(form.delegateDistanceStatusChanged, s1, s2);
		}

		public void UpdateTargetChange(string s, int index)
		{
			form.BeginInvoke(form.delegateTargetChangeOccured, s, index);
		}

		public void UpdateSightModeChange(string s)
		{
			form.BeginInvoke(form.delegateSightModeChangeOccured, s);
		}

		void SetWaitCursor()
		{
			form.BeginInvoke(form.delegateSetWaitCursor);
		}

		/// <summary>
		/// Private, yet the nested listener classes call it through their listenerMode reference,
		/// which C# permits for nested types.
		/// </summary>
		void ResetWaitCursor()
		{
			form.BeginInvoke(form.delegateResetWaitCursor);
		}

		/// <summary>
		/// Refreshes the static sixDofCapable flag from the tracker and returns it; on a
		/// TrackerException, the previous value is returned. Calling it before measuring lets the
		/// data listeners read rotation values.
		/// </summary>
		public bool SixDofCapable()
		{
			try
			{
				sixDofCapable = Globals.Tracker.sixDofCapable();
			}
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
			return sixDofCapable;
		}

		public void ComboSearch1()
		{
			if (Globals.Tracker == null)
				return;

			try
			{
				Globals.Tracker.comboSearch();
			}
			
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		/// <summary>
		/// Unlike ComboSearch1, this passes a position, tolerances and searchIfNeeded to the
		/// tracker's comboSearch overload.
		/// </summary>
		public void ComboSearch2(double azAbs, double zeAbs, double dist,
									  double azTol, double zeTol, 
									  bool searchIfNeeded)
		{
			if (Globals.Tracker == null)
				return;

			try
			{
				Globals.Tracker.comboSearch(azAbs, zeAbs, dist,  
									  azTol, zeTol, 
									  searchIfNeeded);
			}
			
			catch(TrackerException x)
			{
				ShowException(x.getText());
			}
		}

		//Listeners
		//connect event
		public class TrackerConnectListener: FARO.DeviceInterface.ConnectListener
		{
			ListenerMode listenerMode;

			public TrackerConnectListener(ListenerMode listenerMode)
			{
				this.listenerMode = listenerMode;
			}

			/// <summary>
			/// Runs for both connect and disconnect. It ends the wait cursor set by Connect or
			/// Disconnect and passes the new connection state to the form.
			/// </summary>
			public override void connectionChanged(ConnectEvent cEvent)
			{
				listenerMode.ResetWaitCursor();
				listenerMode.UpdateConnectedFlag(cEvent.isConnected());
			}
		}

		//command complete event
        public class TrackerCmdCompleteListener : CommandCompleteListener
		{
			ListenerMode listenerMode;
            /// <summary>
            /// False until Connect calls showCmdCompleteExp(true), so failures reported before then
            /// are not shown.
            /// </summary>
            private bool showExp = false;
			public TrackerCmdCompleteListener(ListenerMode listenerMode)
			{
				this.listenerMode = listenerMode;
			}

            public void showCmdCompleteExp(bool flag) { showExp = flag; }

			public override void commandComplete(CommandCompleteEvent cmdCompleteEvent)
			{
				// An exception is rethrown locally so the catch clauses can tell an
				// AbortedException from any other TrackerException. Both branches take the text
				// from getText, and the text is shown only when showExp is true.
				TrackerException ex = cmdCompleteEvent.getRelatedException();
				if(ex != null)
				{
					string errorMessage = ex.getText();
                    try
                    {
                        throw ex;
                    }
                    catch (AbortedException a)
                    {
                        errorMessage = a.getText();
                    }
                    catch (TrackerException t)
                    {
                        errorMessage = t.getText();
                    }
                    if (showExp)
                        listenerMode.ShowException(errorMessage);
				}
				// Releases a wait in ExecuteCommand whether or not the command failed. Clearing
				// the flag first means later completions, such as those from the async commands,
				// do not signal the event again.
				if (listenerMode.waitingForEvent)
				{
					listenerMode.waitingForEvent = false;
					listenerMode.cmdCompleteEvent.Set();
				}
				listenerMode.ResetWaitCursor();
			}
		}
		
		//Status Change event
		public class TrackerStatuslistener: FARO.DeviceInterface.StatusListener
		{
			ListenerMode listenerMode;

			public TrackerStatuslistener(ListenerMode listenerMode)
			{
				this.listenerMode = listenerMode;
			}
			
			public override void statusChanged(StatusEvent statusEvent)
		    {
		        Status status = statusEvent.getStatus();
		        // Code 6 is shown as motor state and code 2 as distance state; any other code only
		        // resets the cursor.
		        int code = status.getCode();
		        
		        if(code == 6)
		        {
		            bool state = status.getState();

		            // A false state is shown as motors "ON" with the button text "Turn Motors
		            // Off", and a true state gives "OFF" and "Turn Motors On".
		            if(state == false)
						listenerMode.UpdateMotorStatus("ON", "Turn Motors Off");
					else
						listenerMode.UpdateMotorStatus("OFF", "Turn Motors On");
				}
		        else if (code == 2)
		        {
		            
		            if(status.getState())
						listenerMode.UpdateDistanceStatus("VALID", "Set Distance Invalid");
					else
						listenerMode.UpdateDistanceStatus("INVALID", "Set Distance Valid");
				}
				
				listenerMode.ResetWaitCursor();
			}//End method	
		}//End inner class TrackerStatusListener

		//ChangE event
		public class TrackerChangelistener: FARO.DeviceInterface.ChangeListener
		{
			ListenerMode listenerMode;

			public TrackerChangelistener(ListenerMode listenerMode)
			{
				this.listenerMode = listenerMode;
			}
			
			public override void changeOccurred(ChangeEvent changeEvent)
			{
				Change change = changeEvent.getChange();
				int code = change.getCode();					

				// Code 1 reports the sight orientation that the tracker now has. Code 4 carries the
				// new target as related data.
				if (code == 1)
				{
					// The orientation is read back from the tracker rather than from the change
					// event.
					listenerMode.UpdateSightModeChange(Globals.Tracker.backsightOrientation() ? "BACK" : "FRONT");
				}
				else if (code == 4)
				{
                    var targetObj = change.getRelatedData();
                    var target = targetObj as TargetType;

					// An SMR whose diameter matches no table entry sends no update, though the
					// cursor is still reset.
					if (target is SMRTargetType)
					{
						SMRTargetType smrTarget = target as SMRTargetType;
						if (smrTarget != null)		
						{
							double diameter = smrTarget.getDiameter();
							
							for (int i = 0; i < listenerMode.targetDiameters.Length; i++)
							{
								if (listenerMode.targetDiameters[i] == diameter)
								{
									// The index passed is the table position for an SMR, and the
									// Targets value for SMM and SixDof, matching the order of the
									// Targets values used in ChangeTarget.
									listenerMode.UpdateTargetChange(listenerMode.targetTypes[i], i);
									break;
								}
							}
						}
					}
					else if (target  is MirrorTargetType)
					{
						var mirrorTarget = target as MirrorTargetType;
						if (mirrorTarget != null)
                            listenerMode.UpdateTargetChange("SMM", (int)Targets.SMM);
					}
					else if (target  is SixDofTargetType)
					{
						var sixDofTarget = target as SixDofTargetType;
						if (sixDofTarget != null)
							listenerMode.UpdateTargetChange("SixDof", (int)Targets.SIXDOF);
					}
				}
				listenerMode.ResetWaitCursor();
			}
		}

		//Search Command Complete event
        public class SearchCmdCompleteListener : CommandCompleteListener
		{
			ListenerMode listenerMode;

			public SearchCmdCompleteListener(ListenerMode listenerMode)
			{
				this.listenerMode = listenerMode;
			}

			/// <summary>
			/// Unlike TrackerCmdCompleteListener, this listener has no showExp switch and always
			/// shows a failure.
			/// </summary>
			public override void commandComplete(CommandCompleteEvent cmdCompleteEvent)
			{
				TrackerException ex = cmdCompleteEvent.getRelatedException();
				// A search that succeeded carries no exception and only resets the cursor.
				if (ex != null)
				{
					string errorMessage = ex.getText();
                    try
                    {
                        throw ex;
                    }
                    catch (AbortedException a)
                    {
                        errorMessage = a.getText();
                    }
                    catch (TrackerException t)
                    {
                        errorMessage = t.getText();
                    }
                    listenerMode.ShowException(errorMessage);
				}
				listenerMode.ResetWaitCursor();
			}
		}

	    //Handle Application Events
		public class TrackerApplicationListener: FARO.DeviceInterface.ApplicationListener
		{
			ListenerMode	listenerMode;

			public TrackerApplicationListener(ListenerMode listenerMode)
			{
				this.listenerMode = listenerMode;
			}

			public override void stateChanged(ApplicationEvent appEvent)
			{
				string	appName = appEvent.getAppName();
				bool	appRunning = appEvent.isAppRunning();

				// One listener covers both application start and application stop, because the
				// running flag travels to the form with the name.
				listenerMode.UpdateStartedAppsList(appRunning, appName);

				listenerMode.ResetWaitCursor();
			}
		}

		//Handle Foreground Command Complete Events
        public class ForegndCmdCompleteListener : CommandCompleteListener
		{
			ListenerMode	listenerMode;

			public ForegndCmdCompleteListener(ListenerMode listenerMode)
			{
				this.listenerMode = listenerMode;
			}

			public override void commandComplete(CommandCompleteEvent cmdCompleteEvent)
			{
				// Retrieve the exception.
				TrackerException exception = cmdCompleteEvent.getRelatedException();
				// A failed foreground command shows the error and leaves the listener registered;
				// a successful one makes the listener remove itself.
				if (exception != null)
				{
					listenerMode.ShowException(exception.getText());
				}
				else
				{
					//Remove command complete listener
					Globals.Tracker.removeCommandCompleteListener(listenerMode.foregndCmdCompleteListener);
				}
				listenerMode.ResetWaitCursor();
			}
		}

		//Handle Foreground measurement events
		public class TrackerMeasureDataListener: FARO.DeviceInterface.MeasureDataListener
		{
			ListenerMode	listenerMode;

			public TrackerMeasureDataListener(ListenerMode listenerMode)
			{
				this.listenerMode = listenerMode;
			}

			public override void dataAvailable(MeasureDataEvent dataEvent)
			{
				if (Globals.Tracker == null)
					return;

				JObjectArray		pointsCollection = null;
				MeasurePointData	pointData = null;

				try
				{
					// Reads as many points as the event rate set by OnStartForegndMeasurements,
					// one batch for each data event.
					int numPoints = Globals.Tracker.getMeasureEventRate();
					
					pointsCollection = Globals.Tracker.readMeasurePointData(numPoints);

					if (pointsCollection != null)
					{
						int numElements = pointsCollection.numElements;
						if (numElements > 0)
						{
							double[] azData = new double[numElements];
							double[] zeData = new double[numElements];
							double[] distData = new double[numElements];
							int[] statusData = new int[numElements];
                            double[] A = null, B = null, C = null;
                            bool[] sixDofData=null;

                            // The rotation arrays exist only when sixDofCapable is true, and the
                            // same flag picks the form update, so the overload with rotations is
                            // never handed null arrays.
                            if (sixDofCapable)
                            {
                                A = new double[numElements];
                                B= new double[numElements];
                                C = new double[numElements];
                                sixDofData = new bool[numElements];
                            }

							for (int i = 0; i < numElements; i++)
							{
								pointData = (MeasurePointData)pointsCollection.getElement(i);
								// A null element leaves zeros, and false for the six-DOF flag, at
								// that index, and its slot is still sent to the form.
								if(pointData != null)
								{
									azData[i] = pointData.azimuth();
									zeData[i] = pointData.zenith();
									distData[i] = pointData.distance();
									statusData[i] = pointData.status();
                                    if (sixDofCapable)
                                    {
                                        A[i] = pointData.rotationA();
                                        B[i] = pointData.rotationB();
                                        C[i] = pointData.rotationC(); 
                                        sixDofData[i] = pointData.sixDofData();
                                    }
                                }
						
							}
                            if (sixDofCapable)
                                listenerMode.UpdateForeGndMeasurementArray(azData, zeData, distData, A, B, C, statusData, sixDofData); 
                            else
							    listenerMode.UpdateForeGndMeasurementArray(azData, zeData, distData, statusData);
						}
					}

					// The cursor is reset only after a read that throws nothing; on a
					// TrackerException, the error is shown instead.
					listenerMode.ResetWaitCursor();
				}
				catch(TrackerException x)
				{
					listenerMode.ShowException(x.getText());
				}
			}	
		}

		public class TrackerBkndMeasureDataListener: FARO.DeviceInterface.BkndMeasureDataListener
		{
			ListenerMode	listenerMode;

			public TrackerBkndMeasureDataListener(ListenerMode listenerMode)
			{
				this.listenerMode = listenerMode;
			}

			public override void dataAvailable(BkndMeasureDataEvent dataEvent)
			{
				if (Globals.Tracker == null)
					return;

				JObjectArray		pointsCollection = null;
				MeasurePointData	pointData = null;

				try
				{
					// Reads as many points as the background event rate set by
					// OnStartBackgndMeasurements.
					int numPoints = Globals.Tracker.getBkndMeasureEventRate();
					
					pointsCollection = Globals.Tracker.readBkndMeasurePointData(numPoints);

					if (pointsCollection != null)
					{
						int numElements = pointsCollection.numElements;
						if (numElements > 0)
						{
							double[] azData = new double[numElements];
							double[] zeData = new double[numElements];
							double[] distData = new double[numElements];
							int[] statusData = new int[numElements];
                            // The rotation arrays are always allocated here but filled only when
                            // sixDofCapable is true, and only then are they sent to the form.
                            double[] A = new double[numElements];
                            double[] B = new double[numElements];
                            double[] C = new double[numElements];
                            bool[] sixDofData = new bool[numElements];

							for (int i = 0; i < numElements; i++)
							{
								pointData = (MeasurePointData)pointsCollection.getElement(i);
								if(pointData != null)
								{
									azData[i] = pointData.azimuth();
									zeData[i] = pointData.zenith();
									distData[i] = pointData.distance();
									statusData[i] = pointData.status();
                                    if (sixDofCapable)
                                    {
                                        A[i] = pointData.rotationA();
                                        B[i] = pointData.rotationB();
                                        C[i] = pointData.rotationC();
                                        sixDofData[i] = pointData.sixDofData();
                                    }
								}
						
							}
                            if (sixDofCapable)
                                listenerMode.UpdateBackGndMeasurementArray(azData, zeData, distData, A, B, C, statusData, sixDofData);
                            else
							    listenerMode.UpdateBackGndMeasurementArray(azData, zeData, distData, statusData);
						}
					}

					listenerMode.ResetWaitCursor();
				}
				catch(TrackerException x)
				{
					listenerMode.ShowException(x.getText());
				}
			}
		}
	}
}
