/*
 * Three acquisition states in declaration order, numbered 0, 1 and 2 by default.
 */
namespace NORVOLOR.Extender.Server.Interfaces.Common
{
    public enum AcquisitionStatus
    {
        /// <summary>
        /// Started
        /// </summary>
        Started,
        /// <summary>
        /// Is Acquiring
        /// </summary>
        IsAcquiring,
        /// <summary>
        /// Finished
        /// </summary>
        Finished
    }
}
