using System;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// Editable value element.
	/// </summary>
	public interface IEditableValueElement<T> : IEditableValueElement
	{
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		T Value { get;set;}
	}

	/// <summary>
	/// Editable value element.
	/// </summary>
	public interface IEditableValueElement
	{
		/// <summary>
		/// Occurs when value changed.
		/// </summary>
		event EventHandler ValueChanged;

		/// <summary>
		/// Gets the typed value.
		/// </summary>
		/// <returns>The typed value.</returns>
		object GetValue();

		/// <summary>
		/// Sets the typed value.
		/// </summary>
		/// <param name="value">Typed value.</param>
		void SetValue(object value);
	}
}
