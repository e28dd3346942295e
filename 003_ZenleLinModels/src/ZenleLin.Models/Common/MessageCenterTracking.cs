/*
 * SQLite row type, keyed by the Guid mst_u_row_id, that records a creation date and user, a status
 * string and two further Guid columns, mst_u_msc_u_row_id and mst_u_usm_u_row_id; it carries no
 * logic.
 */
using System;

using ZenleLin.Models.Utils;
using MvvmCross.Platform;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Common
{
    public class MessageCenterTracking : QuaralinModelBase
    {

        #region Constructors and Destructors

        public MessageCenterTracking()
        {
        }

        #endregion

        [PrimaryKey]
        public Guid mst_u_row_id { get; set; }

        public DateTime mst_d_create_date { get; set; }

        public string mst_c_create_user { get; set; }

        public string mst_c_status { get; set; }

        public Guid mst_u_msc_u_row_id { get; set; }

        public Guid mst_u_usm_u_row_id { get; set; }
    }
}
