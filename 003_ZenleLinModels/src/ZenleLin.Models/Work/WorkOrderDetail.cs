/*
 * Work order detail row keyed by Guid, with work order and item Guids, a sort order, audit dates
 * held as strings, users and a status. It has no base class.
 */
namespace ZenleLin.Models.Work
{
    using SQLite.Net.Attributes;
    using System;

    public class WorkOrderDetail
    {
        [PrimaryKey]
        public Guid wod_u_row_id { get; set; }

        public Guid wod_u_wom_u_row_id { get; set; }

        public int wod_i_sort_order { get; set; }

        public Guid wod_u_inm_u_row_id { get; set; }

        public string wod_d_create_date { get; set; }

        public string wod_d_last_mod_date { get; set; }

        public string wod_c_create_user { get; set; }

        public string wod_c_last_mod_user { get; set; }

        public string wod_c_status { get; set; }
    }
}
