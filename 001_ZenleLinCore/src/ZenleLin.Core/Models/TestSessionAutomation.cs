/*
 * Data model for one tsa_ row: a Guid row id, creation and last-change dates and users stored as
 * strings, status, app, area, name, an integer sort order, and a script string.
 */
using System;
using ZenleLin.Models;

namespace ZenleLin.Core.Models
{
	public class TestSessionAutomation : QuaralinModelBase
	{
		public TestSessionAutomation ()
		{
		}

		public Guid tsa_u_row_id { get; set; }

		public string tsa_d_create_date { get; set; }

		public string tsa_c_create_user { get; set; }

		public string tsa_d_last_mod_date { get; set; }

		public string tsa_c_last_mod_user { get; set; }

		public string tsa_c_status { get; set; }

		public string tsa_c_app { get; set; }

		public string tsa_c_area { get; set; }

		public string tsa_c_name { get; set; }

		public int tsa_i_sort_order { get; set; }

		public string tsa_c_script { get; set; }

	}
}
