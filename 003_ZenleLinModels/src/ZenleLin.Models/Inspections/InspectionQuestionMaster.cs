/*
 * Row model for an inspection question stored through SQLite.Net with a string key. Every property
 * is virtual, so subclasses can override it.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inspections
{
    public class InspectionQuestionMaster : QuaralinModelBase
    {
        public InspectionQuestionMaster()
        {
        }

        [PrimaryKey]
        public virtual string iqm_u_row_id { get; set; }

        public virtual string iqm_c_question { get; set; }

        public virtual string iqt_c_type { get; set; }

        /// <summary>
        /// A non-nullable bool, false unless set.
        /// </summary>
        public virtual Boolean iqm_b_allow_na { get; set; }

        public virtual string iqm_c_Help { get; set; }
    }
}
