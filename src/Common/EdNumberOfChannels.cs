/*
 * Channel count for EdSpectrumSettings. Each value equals its count, so (int)XrayDataChannels2048
 * is 2048.
 */
using System;

namespace NORVOLOR.Extender.Server.Interfaces.Common
{
    /// <summary>
    /// Because of Flags, combinations such as 1024 | 4096 = 5120 are valid and serialize as
    /// space-separated member names.
    /// </summary>
    [Flags]
    public enum EdNumberOfChannels
    {
        /// <summary>
        /// No Channel; default
        /// </summary>
        None = 0,
        /// <summary>
        /// Channel Data 1024
        /// </summary>
        XrayDataChannels1024 = 1024,
        /// <summary>
        /// Channel Data 2048
        /// </summary>
        XrayDataChannels2048 = 2048,
        /// <summary>
        /// Channel Data 4096
        /// </summary>
        XrayDataChannels4096 = 4096
    }
}
