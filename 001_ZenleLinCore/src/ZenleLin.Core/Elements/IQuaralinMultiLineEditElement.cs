using System;

namespace ZenleLin.Core.Elements
{
    public interface IQuaralinMultiLineEditElement : IQuaralinEntryElement
    {
        /// <summary>
        /// Placeholder text for those platforms that support it. This is the instructional text that shows
        /// up in the control.
        /// </summary>
        String Placeholder { get;set; }

        /// <summary>
        /// The numeric height of the edit control.
        /// </summary>
        Double EditFieldHeight { get; set; }
    }
}
