/*
 * Selects how acquisition time is counted. Unknown is member 0, so it is what EdSpectrumSettings
 * holds until set.
 */
namespace NORVOLOR.Extender.Server.Interfaces.Common
{
    public enum EdSpectrumAcquireMode
    {
        /// <summary>
        /// Unknown; Acquire Mode
        /// </summary>
        Unknown,
        /// <summary>
        /// Real Time; Acquire Mode
        /// </summary>
        RealTime,
        /// <summary>
        /// Live Time; Acquire Mode
        /// </summary>
        LiveTime
    }
}
