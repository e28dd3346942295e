using System;

namespace ZenleLin.Core.Elements
{
    using MvvmCross.Core.ViewModels;

    public interface IQuaralinButtonElement : IQuaralinElement
    {
        IMvxCommand TapCommand { get; set; }

        /// <summary>
        /// Indicates that this button provides two buttons to the user
        /// </summary>
        Boolean HasTwoButtons { get; set; }

        /// <summary>
        /// This is the caption for the second element of this button
        /// </summary>
        String ButtonTwoCaption { get; set; }

        IMvxCommand ButtonTwoTapCommand { get; set; }
    }
}
