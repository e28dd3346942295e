/*
 * Row model for code table entries stored through SQLite.Net, keyed by a Guid. It has only
 * auto-properties, so any grouping by ctm_c_group or ordering by ctm_i_sort_order has to happen in
 * the query that reads the rows.
 */
using System;
using System.Linq;
using SQLite.Net;
using SQLite.Net.Attributes;


namespace ZenleLin.Models.Common
{
    public class CodeTableMaster : QuaralinModelBase
    {
        public CodeTableMaster()
        {
        }

        // Needs to be id from web db table.
        [PrimaryKey]
        public Guid ctm_u_row_id
        {
            get;
            set;
        }

        public string ctm_c_description
        {
            get;
            set;
        }

        public string ctm_c_group
        {
            get;
            set;
        }

        public string ctm_c_id
        {
            get;
            set;
        }
        ///<summary>
        ///An integer value for sorting
        ///</summary>
        public int ctm_i_sort_order
        {
            get;
            set;
        }

        /// <summary>
        /// An int, so an unset value and a stored 0 both read as 0.
        /// </summary>
        public int ctm_i_value
        {
            get;
            set;
        }

        /// <summary>
        /// Free text with no check against a fixed set of values.
        /// </summary>
        public string ctm_c_ui_type
        {
            get;
            set;
        }
    }
}
