/*
 * Picker modes; the aliases share values, so Time equals DurationSeconds.
 */
namespace ZenleLin.Core.Elements
{
    public enum TimePickerMode { TimeOfDay, Duration, DurationSeconds, DateTime = TimeOfDay, Minutes = Duration, HourAndMinutes = Duration, Time = DurationSeconds }
}
