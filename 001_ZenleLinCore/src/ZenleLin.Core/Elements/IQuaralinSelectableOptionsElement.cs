/*
 * Element offering a list of SelectableOption choices. It holds the current Value and raises
 * OptionSelected, with settings for required input, non-selected text and multiselect.
 */
using System;
using System.Collections.Generic;
using ZenleLin.Core.Models;

namespace ZenleLin.Core.Elements
{
	/// <summary>
	/// Quaralin selectable options element.
	/// </summary>
	public interface IQuaralinSelectableOptionsElement : IQuaralinElement, IEditableValueElement<SelectableOption>
	{
		event EventHandler<SelectableOption> OptionSelected;
	
		List<SelectableOption> DataSource{ get;set;}

        SelectableOption Value { get; set; }

        bool IsRequired { get; set; }

        string NonSelectedText { get; set; }

        Boolean AllowMultiselect { get; set; }
	}
}
