/*
 * Row model joining a safety group to other records through string ids, stored through SQLite.Net
 * with a generated integer key.
 */
using SQLite.Net;
using SQLite.Net.Attributes;


namespace ZenleLin.Models.Common
{
    public class SafetyGroupJoin : QuaralinModelBase
    {
        public SafetyGroupJoin()
        {
        }

        //Load
        public virtual string sgj_u_sim_u_row_id { get; set; }

        //Load
        public virtual string sgj_u_sfm_u_row_id { get; set; }

        public virtual string sgj_c_source { get; set; }

        public virtual string sgj_u_source_row_id { get; set; }

        /// <summary>
        /// AutoIncrement makes SQLite assign this value on insert; before insert it is 0.
        /// </summary>
        [PrimaryKey,AutoIncrement]
        public virtual int Id { get; set; }
    }

}
