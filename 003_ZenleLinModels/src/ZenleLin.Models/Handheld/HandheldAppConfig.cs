/*
 * Setting row: one setting name string and its value string.
 */
namespace ZenleLin.Models.Handheld
{
    using SQLite.Net.Attributes;

    public class HandheldAppConfig : QuaralinModelBase
    {
        public string HHC_c_Setting { get; set; }

        public string HHC_c_Value { get; set; }
    }
}
