/*
 * Names the microscope column settings that serve as dictionary keys for SetColumnConditions2.
 */
namespace NORVOLOR.Extender.Server.Interfaces.Common
{
    /// <summary>
    /// Unknown is member 0, so a default Column is Unknown. Serialization sends member names, so
    /// renaming one breaks clients, and no units are fixed here for the paired values.
    /// </summary>
    public enum Column
    {
        /// <summary>
        /// Unknown Column
        /// </summary>
        Unknown,
        /// <summary>
        /// High Voltage Column
        /// </summary>
        HighVoltage,
        /// <summary>
        /// Working Distance Column
        /// </summary>
        WorkingDistance,
        /// <summary>
        /// Magnification Column
        /// </summary>
        Magnification,
        /// <summary>
        /// BeamOn Column
        /// </summary>
        BeamOn,
        /// <summary>
        /// FilamentOn Column
        /// </summary>
        FilamentOn,
        /// <summary>
        /// Brightness Column
        /// </summary>
        Brightness,
        /// <summary>
        /// Contrast Column
        /// </summary>
        Contrast
    }
}
