using System;

namespace ZenleLin.Core.Models
{
    /// <summary>
    /// Selectable option.
    /// </summary>
    public class SelectableOption
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ZenleLin.Core.Models.SelectableOption"/> class.
        /// </summary>
        public SelectableOption()
        {
            
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <value>The type of the value.</value>
        public ValueTypes ValueType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the display.
        /// </summary>
        /// <value>The display.</value>
        public string Display
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the int value.
        /// </summary>
        /// <value>The int value.</value>
        public int IntValue
        {
            get;
            set;    
        }

        /// <summary>
        /// Gets or sets the str value.
        /// </summary>
        /// <value>The str value.</value>
        public string StrValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the GUID value.
        /// </summary>
        public Guid GuidValue
        {
            get;
            set;
        }

        bool _nonSelectedValue;
        /// <summary>
        /// Used when binding within lists or pickers/selectors.
        /// Tells the associated ViewModel picker targets that this
        /// item is not valid and to set its default value.
        /// </summary>
        /// <value><c>true</c> if non selected value; otherwise, <c>false</c>.</value>
        public bool NonSelectedValue
        {
            get { return _nonSelectedValue; }
            set { _nonSelectedValue = value; }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="ZenleLin.Core.Models.SelectableOption"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="ZenleLin.Core.Models.SelectableOption"/>.</returns>
        public override string ToString()
        {
            return Display;
        }


        /// <summary>
        /// Value types.
        /// </summary>
        public enum ValueTypes
        {
            Int,
            Str,
            Guid
        }


    }
}
