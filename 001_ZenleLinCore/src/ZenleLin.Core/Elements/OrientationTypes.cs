namespace ZenleLin.Core.Elements
{
    /// <summary>
    /// Orientation types.
    /// </summary>
    public enum OrientationTypes
    {
        /// <summary>
        /// Horizontal.
        /// </summary>
        Horizontal,
 
        /// <summary>
        /// Vertical.
        /// </summary>
        Vertical,

        /// <summary>
        /// This only allows a single colum of text for display regardless of the widths availble to show
        /// </summary>
        SingleLine,

        Center,

        Centered = Center,

        Container

    }
}
