namespace FentaTra.ActiveSync
{
    /// <summary>
    /// Raised by RemoteConnection when the device connects or goes away.
    /// </summary>
    public delegate void RAPIConnectedHandler();

    /// <summary>
    /// Win32 TIME_ZONE_ID_* values, as SKRapiSetClock expects them in its last field.
    /// </summary>
    public enum TimeZoneFlag : uint
    {
        TIME_ZONE_ID_STANDARD = 1,
        TIME_ZONE_ID_DAYLIGHT = 2
    }
}
