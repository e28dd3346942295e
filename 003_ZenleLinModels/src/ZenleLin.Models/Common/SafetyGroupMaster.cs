/*
 * Row model for safety groups stored through SQLite.Net, keyed by the Guid sfm_u_row_id. Its
 * properties are virtual, so subclasses can override them.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Common
{
    public class SafetyGroupMaster : QuaralinModelBase
    {
        public SafetyGroupMaster()
        {
        }

        // Load
        [PrimaryKey]
        public virtual Guid sfm_u_row_id
        {
            get;
            set;
        }

        // Load
        public virtual string sfm_c_description
        {
            get;
            set;
        }

        // Load
        public virtual Guid sfm_u_sim_u_row_id
        {
            // A Guid here, while SafetyGroupJoin holds its sgj_u_sim_u_row_id as a string, so
            // joining the two needs a conversion.
            get;
            set;
        }

        // Load
        public virtual string sfm_c_details
        {
            get;
            set;
        }

    }
}
