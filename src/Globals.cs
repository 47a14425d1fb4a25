/*
 * Keeps static state shared across the program: the mode and measurement type as ints cast from
 * their enums, and one tracker reference.
 */
using FARO.DeviceInterface;

namespace TrackerDriverDemo_VCSharp
{
    class Globals
    {
        public enum ProgramModeTypes
        {
            UIMode,
            WorkerMode,
            ListenerMode,
        }

        public static int ProgramMode = (int)ProgramModeTypes.UIMode;

        public enum Measurements
        {
            ForeGnd,
            BackGnd,
        }

        public static int MeasurementType = (int)Measurements.ForeGnd;

        /// <summary>
        /// Null until something assigns it, so readers must check it first.
        /// </summary>
        public static FARO.DeviceInterface.Tracker Tracker = null;
    }
}
