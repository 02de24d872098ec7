/*
 * Energy range for EdSpectrumSettings.EnergyRange. Each explicit value equals its keV figure, so
 * (int)XrayDataFullRange20 is 20, and None (0) is the default.
 */
namespace NORVOLOR.Extender.Server.Interfaces.Common
{
    public enum EdEnergyRange
    {
        /// <summary>
        /// No Channel; default
        /// </summary>
        None = 0,
        /// <summary>
        /// Channel Data 10 Kev
        /// </summary>
        XrayDataFullRange10 = 10,
        /// <summary>
        /// Channel Data 20 Kev
        /// </summary>
        XrayDataFullRange20 = 20
    }
}
