/*
 * Three alert severities ranked by integer value: None, Warning, Alarm.
 */
namespace welroNor
{
    public enum AlertLevel
    {
        None = 0,
        Warning = 1,
        Alarm = 2
    };
}
