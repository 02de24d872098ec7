/*
 * Outcome codes numbered 0 to 4 in declaration order, so OK is the default value. Renaming a
 * member changes its serialized name.
 */
namespace NORVOLOR.Extender.Server.Interfaces.Common
{
    public enum ResultStatus
    {
        /// <summary>
        /// OK
        /// </summary>
        OK,
        /// <summary>
        /// Instrument is Acquiring
        /// </summary>
        IsAcquiring,
        /// <summary>
        /// Failed to create EMSA file
        /// </summary>
        FailedToCreateFile,
        /// <summary>
        /// Auto Id Failure
        /// </summary>
        AutoIdFailure,
        /// <summary>
        /// Acquisition Error
        /// </summary>
        AcquisitionError
    }
}
