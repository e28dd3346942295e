/*
 * Menu built from captioned sections that CreateMenuSection makes, then shown and hidden on
 * demand.
 */
using System.Collections.Generic;

namespace ZenleLin.Core.Elements
{
	public interface IQuaralinMenu
	{
		string Caption { get; set; }

		List<IQuaralinMenuSection> Sections { get; }

		IQuaralinMenuSection CreateMenuSection(string caption);

		void Show();

		void Hide();
	}
}
