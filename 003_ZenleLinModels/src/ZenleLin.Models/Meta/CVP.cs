/*
 * JSON contracts for two exchanges. The request names a procedure and carries a list of parameters
 * whose values and types are strings. The response returns a page title, titled sections of
 * caption/value items, and error text. Newtonsoft.Json maps each property to the camelCase key in
 * its JsonProperty attribute, so the C# names can change without altering the wire format, but the
 * keys cannot.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace ZenleLin.Models.Meta
{
    /// <summary>
    /// Each field of a section arrives as a string, including colours, icons, orientation and
    /// alignment, so no parsing or validation happens in this class. PropertyChanged is declared
    /// for binding, but the auto-properties here do not raise it.
    /// </summary>
    public class CVPItem : IQuaralinModelBase, INotifyPropertyChanged
    {
        #region Constructors and Destructors

        public CVPItem()
        {
        }

        #endregion

        [JsonProperty(PropertyName = "caption")]
        public string Caption { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "tag")]
        public string Tag { get; set; }

        [JsonProperty(PropertyName = "link")]
        public string Link { get; set; }

        /// <summary>
        /// The key is "linkJson" while the property is LinkJSON; the attribute makes that mapping
        /// explicit.
        /// </summary>
        [JsonProperty(PropertyName = "linkJson")]
        public string LinkJSON { get; set; }

        [JsonProperty(PropertyName = "captionColor")]
        public string CaptionColor { get; set; }

        [JsonProperty(PropertyName = "valueColor")]
        public string ValueColor { get; set; }

        [JsonProperty(PropertyName = "backgroundColor")]
        public string BackgroundColor { get; set; }

        [JsonProperty(PropertyName = "orientation")]
        public string Orientation { get; set; }

        [JsonProperty(PropertyName = "valueAlignment")]
        public string ValueAlignment { get; set; }

        [JsonProperty(PropertyName = "leftIcon")]
        public string LeftIcon { get; set; }

        [JsonProperty(PropertyName = "rightIcon")]
        public string RightIcon { get; set; }

        // INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class CVPSection
    {
        #region Constructors and Destructors

        public CVPSection()
        {
        }

        #endregion

        [JsonProperty(PropertyName = "sectionTitle")]
        public string SectionTitle { get; set; }

        /// <summary>
        /// The wire key is "fields", not "items". A missing key leaves Items null rather than an
        /// empty list, since the constructor does not create one.
        /// </summary>
        [JsonProperty(PropertyName = "fields")]
        public List<CVPItem> Items { get; set; }
    }

    public class CVPResponse
    {
        #region Constructors and Destructors

        public CVPResponse()
        {
        }

        #endregion

        [JsonProperty(PropertyName = "sections")]
        public List<CVPSection> Sections { get; set; }

        [JsonProperty(PropertyName = "pageTitle")]
        public string PageTitle { get; set; }

        /// <summary>
        /// Exception and StackTrace are plain strings beside Sections, so a response can carry
        /// error text with or without any sections.
        /// </summary>
        [JsonProperty(PropertyName = "exception")]
        public string Exception { get; set; }

        [JsonProperty(PropertyName = "stackTrace")]
        public string StackTrace { get; set; }
    }

    public class CVPRequest
    {
        #region Constructors and Destructors

        public CVPRequest()
        {
        }

        #endregion

        [JsonProperty(PropertyName = "procName")]
        public string ProcName { get; set; }

        /// <summary>
        /// Parameter values and types are all strings, so any conversion is left to whoever reads
        /// the request.
        /// </summary>
        [JsonProperty (PropertyName = "params")]
        public List<CVPParam> Params { get; set; }
    }

    public class CVPParam
    {
        #region Constructors and Destructors

        public CVPParam()
        {
        }

        #endregion

        [JsonProperty(PropertyName = "paramName")]
        public string ParamName { get; set; }

        [JsonProperty(PropertyName = "paramValue")]
        public string ParamValue { get; set; }

        [JsonProperty(PropertyName = "paramType")]
        public string ParamType { get; set; }
    }
}
