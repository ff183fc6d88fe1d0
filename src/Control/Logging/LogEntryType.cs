/*
 * Entry kinds, stored by name in each event; unrecognized names read back as Unknown.
 */
namespace AutoFtp.Control.Logging
{
    public enum LogEntryType
    {
        Error = 0,
        Information = 1,
        Warning = 2,
        Unknown = 999
    }
}
