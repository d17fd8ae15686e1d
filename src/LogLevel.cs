namespace ELVELIA
{
    /// <summary>
    /// How much Logger writes to the main log file: nothing, Info lines, or Info and Debug lines.
    /// </summary>
    public enum LogLevel
    {
        None,
        Info,
        Debug
    }
}
