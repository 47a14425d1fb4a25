// Stand-in for the tracker's device-interface library: the data, target, exception, event and
// listener types that the program uses, holding only the members that it calls.
using System;

namespace FARO.DeviceInterface
{
    public class JException : Exception
    {
        public JException(string text) : base(text) { }
    }

    public class TrackerException : JException
    {
        public TrackerException(string text) : base(text) { }

        public string getText() { return Message; }
    }

    public class AbortedException : TrackerException
    {
        public AbortedException(string text) : base(text) { }
    }

    public class JObjectArray
    {
        readonly object[] elements;

        public JObjectArray(object[] elements) { this.elements = elements; }

        public int numElements { get { return elements.Length; } }

        public object getElement(int i) { return elements[i]; }
    }

    public class MeasurePointData
    {
        readonly double az, ze, dist, a, b, c;
        readonly int stat;
        readonly bool sixDof;

        public MeasurePointData(double az, double ze, double dist, double a, double b, double c, int stat, bool sixDof)
        {
            this.az = az; this.ze = ze; this.dist = dist;
            this.a = a; this.b = b; this.c = c;
            this.stat = stat; this.sixDof = sixDof;
        }

        public double azimuth() { return az; }
        public double zenith() { return ze; }
        public double distance() { return dist; }
        public double rotationA() { return a; }
        public double rotationB() { return b; }
        public double rotationC() { return c; }
        public int status() { return stat; }
        public bool sixDofData() { return sixDof; }
    }

    public class NullStartTrigger { }

    public class IntervalTrigger
    {
        public IntervalTrigger(double interval) { }
    }

    public class AverageFilter { }

    public class MeasureCfg
    {
        /// <summary>
        /// Every argument is dropped in this stub, whereas the library's measurement configuration
        /// keeps the point count, filter and triggers that a measurement then follows.
        /// </summary>
        public MeasureCfg(int numPoints, AverageFilter filter, NullStartTrigger startTrigger, IntervalTrigger continueTrigger) { }
    }

    public abstract class TargetType { }

    public class SMRTargetType : TargetType
    {
        readonly double diameter;

        public SMRTargetType(double diameter) { this.diameter = diameter; }

        public double getDiameter() { return diameter; }
    }

    public class MirrorTargetType : TargetType { }

    public class SixDofTargetType : TargetType { }

    public class ConnectEvent
    {
        readonly bool isConn;

        internal ConnectEvent(bool isConn) { this.isConn = isConn; }

        public bool isConnected() { return isConn; }
    }

    public class CommandCompleteEvent
    {
        readonly TrackerException related;

        internal CommandCompleteEvent(TrackerException related) { this.related = related; }

        public TrackerException getRelatedException() { return related; }
    }

    public class Status
    {
        readonly int code;
        readonly bool state;

        internal Status(int code, bool state) { this.code = code; this.state = state; }

        public int getCode() { return code; }
        public bool getState() { return state; }
    }

    public class StatusEvent
    {
        readonly Status status;

        internal StatusEvent(Status status) { this.status = status; }

        public Status getStatus() { return status; }
    }

    public class Change
    {
        readonly int code;
        readonly object related;

        internal Change(int code, object related) { this.code = code; this.related = related; }

        public int getCode() { return code; }
        public object getRelatedData() { return related; }
    }

    public class ChangeEvent
    {
        readonly Change change;

        internal ChangeEvent(Change change) { this.change = change; }

        public Change getChange() { return change; }
    }

    public class ApplicationEvent
    {
        readonly string appName;
        readonly bool running;

        internal ApplicationEvent(string appName, bool running) { this.appName = appName; this.running = running; }

        public string getAppName() { return appName; }
        public bool isAppRunning() { return running; }
    }

    public class MeasureDataEvent { }

    public class BkndMeasureDataEvent { }

    public abstract class ConnectListener
    {
        public abstract void connectionChanged(ConnectEvent cEvent);
    }

    public abstract class CommandCompleteListener
    {
        public abstract void commandComplete(CommandCompleteEvent cmdCompleteEvent);
    }

    public abstract class StatusListener
    {
        public abstract void statusChanged(StatusEvent statusEvent);
    }

    public abstract class ChangeListener
    {
        public abstract void changeOccurred(ChangeEvent changeEvent);
    }

    public abstract class ApplicationListener
    {
        public abstract void stateChanged(ApplicationEvent appEvent);
    }

    public abstract class MeasureDataListener
    {
        public abstract void dataAvailable(MeasureDataEvent dataEvent);
    }

    public abstract class BkndMeasureDataListener
    {
        public abstract void dataAvailable(BkndMeasureDataEvent dataEvent);
    }
}
