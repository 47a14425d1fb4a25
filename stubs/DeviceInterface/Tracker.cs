// Stand-in for the tracker's device-interface library: one laser tracker simulated in memory,
// with only the calls that the program makes. The real device and its library can't be had here.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace FARO.DeviceInterface
{
    public class Tracker
    {
        const double HomeAzimuth = 0, HomeZenith = 90, HomeDistance = 0.2;
        const int MotionTime = 500;
        static readonly string[] installedApps = { "Compensation", "Health Checks", "Operational Check" };

        readonly object sync = new object();
        readonly BlockingCollection<Action> commands = new BlockingCollection<Action>();
        readonly BlockingCollection<Action> events = new BlockingCollection<Action>();
        readonly ManualResetEvent abortEvent = new ManualResetEvent(false);
        readonly List<object> listeners = new List<object>();
        readonly List<string> startedApps = new List<string>();
        readonly Sampler foreground, background;

        bool blocking, bkndBlocking, isConnected, isInitialized, motors, tracking, locked, backsight, async, busy;
        double az = HomeAzimuth, ze = HomeZenith, dist = HomeDistance;
        TargetType target = new SMRTargetType(0.0381);

        public Tracker()
        {
            foreground = new Sampler(this, false);
            background = new Sampler(this, true);
            StartThread(commands);
            StartThread(events);
        }

        static void StartThread(BlockingCollection<Action> queue)
        {
            new Thread(() => { foreach (Action work in queue.GetConsumingEnumerable()) work(); }) { IsBackground = true }.Start();
        }

        // Blocking: runs on the caller's thread and throws. Otherwise: queued on the command thread,
        // and every command complete listener is told how it ended. Then, if it did not fail,
        // whatever 'after' tells.
        void Command(Action work, Action after = null)
        {
            if (blocking)
            {
                work();
                after?.Invoke();
                return;
            }
            commands.Add(() =>
            {
                TrackerException failure = null;
                try { work(); }
                catch (TrackerException e) { failure = e; }
                Tell<CommandCompleteListener>(l => l.commandComplete(new CommandCompleteEvent(failure)));
                if (failure == null) after?.Invoke();
            });
        }

        // Listeners are called on the event thread, in the order the events happened.
        void Tell<T>(Action<T> call)
        {
            events.Add(() =>
            {
                T[] now;
                lock (sync) now = listeners.OfType<T>().ToArray();
                foreach (T l in now) call(l);
            });
        }

        void TellStatus(int code, bool state)
        {
            if (async) Tell<StatusListener>(l => l.statusChanged(new StatusEvent(new Status(code, state))));
        }

        void TellChange(int code, object related)
        {
            if (async) Tell<ChangeListener>(l => l.changeOccurred(new ChangeEvent(new Change(code, related))));
        }

        void RequireConnected()
        {
            if (!isConnected) throw new TrackerException("Tracker is not connected");
        }

        T Query<T>(Func<T> read)
        {
            lock (sync)
            {
                RequireConnected();
                return read();
            }
        }

        void Change(Action change)
        {
            Command(() => { lock (sync) { RequireConnected(); change(); } });
        }

        // A motion takes MotionTime unless abort() ends it first.
        void Motion(bool needsMotors, Action arrive)
        {
            Command(() =>
            {
                lock (sync)
                {
                    RequireConnected();
                    if (needsMotors && !motors) throw new TrackerException("Motors are off");
                    busy = true;
                    abortEvent.Reset();
                }
                bool aborted = abortEvent.WaitOne(MotionTime);
                lock (sync)
                {
                    busy = false;
                    if (aborted) throw new AbortedException("Command aborted");
                    arrive();
                }
            });
        }

        void Point(double azimuth, double zenith, double distance, bool lockOn)
        {
            az = azimuth;
            ze = zenith;
            dist = distance;
            SetLock(lockOn);
        }

        void SetLock(bool value)
        {
            if (locked == value) return;
            locked = value;
            TellStatus(2, value);
        }

        public void setBlocking(bool b) { blocking = b; }
        public void setBkndMeasureBlocking(bool b) { Query(() => bkndBlocking = b); }

        public void addConnectListener(ConnectListener l) { AddListener(l); }
        public void removeConnectListener(ConnectListener l) { RemoveListener(l); }
        public void addCommandCompleteListener(CommandCompleteListener l) { AddListener(l); }
        public void removeCommandCompleteListener(CommandCompleteListener l) { RemoveListener(l); }
        public void addStatusListener(StatusListener l) { AddListener(l); }
        public void removeStatusListener(StatusListener l) { RemoveListener(l); }
        public void addChangeListener(ChangeListener l) { AddListener(l); }
        public void removeChangeListener(ChangeListener l) { RemoveListener(l); }
        public void addApplicationListener(ApplicationListener l) { AddListener(l); }
        public void removeApplicationListener(ApplicationListener l) { RemoveListener(l); }
        public void addMeasureDataListener(MeasureDataListener l) { AddListener(l); }
        public void removeMeasureDataListener(MeasureDataListener l) { RemoveListener(l); }
        public void addBkndMeasureDataListener(BkndMeasureDataListener l) { AddListener(l); }
        public void removeBkndMeasureDataListener(BkndMeasureDataListener l) { RemoveListener(l); }

        void AddListener(object l) { lock (sync) if (l != null) listeners.Add(l); }
        void RemoveListener(object l) { lock (sync) listeners.Remove(l); }

        public bool connected() { lock (sync) return isConnected; }

        // The connection is told once its command is complete, so that no completion is still on
        // its way when a listener learns of it.
        public void connect()
        {
            Command(() => { lock (sync) isConnected = true; },
                () => Tell<ConnectListener>(l => l.connectionChanged(new ConnectEvent(true))));
        }

        public void disconnect()
        {
            Command(() =>
            {
                lock (sync)
                {
                    if (!isConnected) return;
                    isConnected = false;
                    async = false;
                }
                foreground.Stop();
                background.Stop();
                Tell<ConnectListener>(l => l.connectionChanged(new ConnectEvent(false)));
            });
        }

        public bool initialized() { return Query(() => isInitialized); }
        public bool motorsOn() { return Query(() => motors); }
        public bool trackingOn() { return Query(() => tracking); }
        public bool targetPresent() { return Query(() => locked); }
        public bool targetLocationValid() { return Query(() => locked); }
        public bool backsightOrientation() { return Query(() => backsight); }
        public TargetType targetType() { return Query(() => target); }
        public bool sixDofCapable() { return Query(() => true); }

        public void initialize() { Motion(false, () => isInitialized = true); }

        public void changeMotorState(bool b)
        {
            Change(() =>
            {
                if (!isInitialized) throw new TrackerException("Tracker is not initialized");
                motors = b;
                TellStatus(6, !b);
            });
        }

        public void changeTrackingState(bool b)
        {
            Change(() =>
            {
                if (b && !motors) throw new TrackerException("Motors are off");
                tracking = b;
            });
        }

        public void home(bool b) { Motion(true, () => Point(HomeAzimuth, HomeZenith, HomeDistance, true)); }

        public void move(double azimuth, double zenith, double distance, bool relative)
        {
            Motion(true, () =>
            {
                if (relative) Point(az + azimuth, ze + zenith, dist + distance, false);
                else Point(azimuth, zenith, distance, false);
            });
        }

        public void search(double radius) { Motion(true, () => SetLock(true)); }

        public void comboSearch() { Motion(true, () => SetLock(true)); }

        public void comboSearch(double azimuth, double zenith, double distance, double azTol, double zeTol, bool searchIfNeeded)
        {
            Motion(true, () => Point(azimuth, zenith, distance, true));
        }

        public void abort()
        {
            lock (sync)
            {
                RequireConnected();
                if (busy) abortEvent.Set();
            }
        }

        public void startAsync() { Change(() => async = true); }
        public void stopAsync() { Change(() => async = false); }

        public void toggleSightOrientation()
        {
            Change(() =>
            {
                backsight = !backsight;
                TellChange(1, backsight);
            });
        }

        public void changeTargetType(TargetType t)
        {
            Change(() =>
            {
                target = t;
                TellChange(4, t);
            });
        }

        public JObjectArray availableApplications() { return Query(() => new JObjectArray(installedApps.ToArray<object>())); }
        public JObjectArray startedApplications() { return Query(() => new JObjectArray(startedApps.ToArray<object>())); }

        public void startApplicationFrame(string name, string args)
        {
            Change(() =>
            {
                if (!installedApps.Contains(name)) throw new TrackerException("Application " + name + " is not installed");
                if (!startedApps.Contains(name)) startedApps.Add(name);
                Tell<ApplicationListener>(l => l.stateChanged(new ApplicationEvent(name, true)));
            });
        }

        public void stopApplicationFrame(string name)
        {
            Change(() =>
            {
                startedApps.Remove(name);
                Tell<ApplicationListener>(l => l.stateChanged(new ApplicationEvent(name, false)));
            });
        }

        public void setMeasureEventRate(int n) { Query(() => foreground.EventRate = n); }
        public int getMeasureEventRate() { return Query(() => foreground.EventRate); }
        public void setBkndMeasureEventRate(int n) { Query(() => background.EventRate = n); }
        public int getBkndMeasureEventRate() { return Query(() => background.EventRate); }

        public void startMeasurePoint(MeasureCfg cfg) { StartMeasuring(foreground); }
        public void startBkndMeasurePoint(MeasureCfg cfg) { StartMeasuring(background); }
        public void stopMeasurePoint() { Change(foreground.Stop); }
        public void stopBkndMeasurePoint() { Change(background.Stop); }

        void StartMeasuring(Sampler sampler)
        {
            Change(() =>
            {
                if (!locked) throw new TrackerException("No target locked");
                sampler.Start();
            });
        }

        public MeasurePointData readMeasurePointData() { return First(readMeasurePointData(1)); }
        public JObjectArray readMeasurePointData(int n) { return Query(() => foreground).Read(n, blocking); }
        public MeasurePointData readBkndMeasurePointData() { return First(readBkndMeasurePointData(1)); }
        public JObjectArray readBkndMeasurePointData(int n) { return Query(() => background).Read(n, bkndBlocking); }

        static MeasurePointData First(JObjectArray points)
        {
            return points.numElements > 0 ? (MeasurePointData)points.getElement(0) : null;
        }

        // The point where the head is now. Only a six-DOF probe reports rotations: the simulated
        // probe sits level, facing the tracker.
        MeasurePointData Sample()
        {
            lock (sync)
            {
                bool sixDof = target is SixDofTargetType;
                return new MeasurePointData(az, ze, dist, 0, 0, 0, 0, sixDof);
            }
        }

        // One measurement, foreground or background: a point every 50 ms, and an event for the
        // data listeners every EventRate points.
        class Sampler
        {
            readonly Tracker tracker;
            readonly bool bknd;
            readonly Queue<MeasurePointData> points = new Queue<MeasurePointData>();
            int run;
            bool running;
            public int EventRate = 1;

            public Sampler(Tracker tracker, bool bknd)
            {
                this.tracker = tracker;
                this.bknd = bknd;
            }

            public void Start()
            {
                lock (points)
                {
                    if (running) return;
                    running = true;
                    points.Clear();
                    int thisRun = ++run;
                    new Thread(() => Sample(thisRun)) { IsBackground = true }.Start();
                }
            }

            public void Stop()
            {
                lock (points)
                {
                    running = false;
                    Monitor.PulseAll(points);
                }
            }

            bool Running(int thisRun) { lock (points) return running && run == thisRun; }

            void Sample(int thisRun)
            {
                for (int made = 1; ; made++)
                {
                    Thread.Sleep(50);
                    MeasurePointData point = tracker.Sample();
                    lock (points)
                    {
                        if (!Running(thisRun)) return;
                        points.Enqueue(point);
                        Monitor.PulseAll(points);
                    }
                    if (made % Math.Max(1, EventRate) != 0) continue;
                    // An event that was waiting when the measurement stopped is dropped.
                    if (bknd)
                        tracker.Tell<BkndMeasureDataListener>(l => { if (Running(thisRun)) l.dataAvailable(new BkndMeasureDataEvent()); });
                    else
                        tracker.Tell<MeasureDataListener>(l => { if (Running(thisRun)) l.dataAvailable(new MeasureDataEvent()); });
                }
            }

            // Waiting, the next n points; otherwise those of them that have been made.
            public JObjectArray Read(int n, bool wait)
            {
                lock (points)
                {
                    while (wait && running && points.Count < n) Monitor.Wait(points);
                    if (wait && points.Count < n) throw new TrackerException("No measurement under way");
                    var read = new List<object>();
                    while (read.Count < n && points.Count > 0) read.Add(points.Dequeue());
                    return new JObjectArray(read.ToArray());
                }
            }
        }
    }
}
