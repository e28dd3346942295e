namespace ZenleLin.Core.Android.Elements
{
    using global::Android.Content;
    using global::Android.Widget;
    using ZenleLin.Core.AppServices;
    using ZenleLin.Core.Elements;
    using LayoutParams = global::Android.Views.ViewGroup.LayoutParams;

    /// <summary>
    /// The quaralin element android implementation
    /// </summary>
    public class QuaralinElement : Element, IQuaralinElement
    {
        /// <summary>
        ///     The caption padding.
        /// </summary>
        protected const int CAPTION_PADDING = 10;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ZenleLin.Core.Android.Elements.QuaralinElement" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public QuaralinElement(Context context) : base(context)
        {
        }

        /// <summary>
        /// Updates the margins of a caption and element
        /// </summary>
        /// <param name="orientation">
        /// The orientation
        /// </param>
        /// <param name="alignment">
        /// The alignment
        /// </param>
        /// <param name="captionView">
        /// The caption.
        /// </param>
        /// <param name="detailView">
        /// The detail.
        /// </param>
        protected void UpdateMargins(OrientationTypes orientation, AlignmentTypes alignment, global::Android.Views.View captionView, global::Android.Views.View detailView)
        {
            int rightMargin = alignment == AlignmentTypes.Right ? 175 : 100;

            if (CaptionVisible)
            {
                captionView.LayoutParameters = new LinearLayout.LayoutParams(
                    orientation == OrientationTypes.Horizontal ? rightMargin.Scaled() : LayoutParams.WrapContent, 
                    LayoutParams.WrapContent)
                {
                    TopMargin = StyleManager.Instance.SizeCardMargin.Scaled(), 
                    LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    BottomMargin = orientation == OrientationTypes.Horizontal ? StyleManager.Instance.SizeCardMargin.Scaled() : 0.Scaled()
                };
                captionView.Visibility = global::Android.Views.ViewStates.Visible;
            }
            else
            {
                captionView.Visibility = global::Android.Views.ViewStates.Gone;
            }

            detailView.LayoutParameters = new LinearLayout.LayoutParams(-1, LayoutParams.WrapContent)
            {
                TopMargin = (orientation == OrientationTypes.Horizontal || !CaptionVisible) ? StyleManager.Instance.SizeCardMargin.Scaled() : 0.Scaled(), 
                LeftMargin = orientation == OrientationTypes.Horizontal && CaptionVisible ? 1.Scaled() : StyleManager.Instance.SizeCardMargin.Scaled(),
                BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                RightMargin = StyleManager.Instance.SizeCardMargin.Scaled()
            };
        }
    }
}
