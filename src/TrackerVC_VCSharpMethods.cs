/*
 * Declares shared types for the tracker demo: a Targets enum, a Commands enum of tracker
 * operations, and delegate types whose parameter lists match the object arrays that WorkerMode
 * passes to the window through BeginInvoke. The measurement delegates come in pairs, one for a
 * single point and one for arrays with one entry per point. The Probe variants add three rotation
 * values A, B and C and a per-point sixDofData flag.
 */
using System;

using FARO.DeviceInterface;

namespace TrackerDriverDemo_VCSharp
{
    public enum Targets
    {
        SMR_1_2,
        SMR_7_8,
        SMR_1_5,
        SMM,
        SIXDOF,
    }

    /// <summary>
    /// Values run from NONE at 0 to TOTAL_COMMANDS at 25. WorkerMode keeps its own private
    /// TrackerCommands, which matches these names up to EXIT at 24. It then inserts COMBO_SEARCH_1
    /// and COMBO_SEARCH_2, so its TOTAL_COMMANDS is 27 and the two enums differ above EXIT.
    /// </summary>
    public enum Commands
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
        TOTAL_COMMANDS
    };

    public delegate void DelegateUpdateStatusBar(String s);
    public delegate void DelegateUpdateConnectedFlag(bool b);
    public delegate void DelegateConnectListenerFired(String s);
    public delegate void DelegateUpdateAvailableAppsList(String[] s);
    public delegate void DelegateUpdateStartedAppsList(bool run, String s);
    public delegate void DelegateMotorStatusChanged(String s1, String s2);
    public delegate void DelegateTargetChangeOccured(String s, int index);
    public delegate void DelegateDistanceStatusChanged(String s1, String s2);
    public delegate void DelegateSightModeChangeOccured(String s);
    public delegate void DelegateUpdateForeGndMeasurementProbe(double az, double ze, double dist, double A, double B, double C, int status, bool sixDofData);
    /// <summary>
    /// WorkerMode fills every array of one call to the same length, so index i in each array
    /// describes the same point.
    /// </summary>
    public delegate void DelegateUpdateForeGndMeasurementArrayProbe(double[] az, double[] ze, double[] dist, double[] A, double[] B, double[] C, int[] status, bool[] sixDofData);
    public delegate void DelegateUpdateForeGndMeasurement(double az, double ze, double dist, int status);
    public delegate void DelegateUpdateForeGndMeasurementArray(double[] az, double[] ze, double[] dist, int[] status);
    public delegate void DelegateUpdateBackGndMeasurementProbe(double az, double ze, double dist, double A, double B, double C, int status, bool sixDofData);
    public delegate void DelegateUpdateBackGndMeasurementArrayProbe(double[] az, double[] ze, double[] dist, double[] A, double[] B, double[] C, int[] status, bool[] sixDofData);
    public delegate void DelegateUpdateBackGndMeasurement(double az, double ze, double dist, int status);
    public delegate void DelegateUpdateBackGndMeasurementArray(double[] az, double[] ze, double[] dist, int[] status);
    internal delegate void DelegateRunAutomatedCompEvent(bool b);
    public delegate void DelegateShowMessageBox(String s);
    public delegate void DelegateSetWaitCursor();
    public delegate void DelegateResetWaitCursor();

}
