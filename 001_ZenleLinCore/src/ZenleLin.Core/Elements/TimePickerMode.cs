namespace ZenleLin.Core.Elements
{
    public enum TimePickerMode { TimeOfDay, Duration, DurationSeconds }
}
