namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// Alignment types.
	/// </summary>
	public enum AlignmentTypes
	{
		/// <summary>
		/// Left aligned.
		/// </summary>
		Left,

		/// <summary>
		/// Center aligned.
		/// </summary>
		Center,

		/// <summary>
		/// Right aligned.
		/// </summary>
		Right,

		Fill
	}
}
