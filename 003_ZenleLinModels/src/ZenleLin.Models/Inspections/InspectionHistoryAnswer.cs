using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inspections
{
    public class InspectionHistoryAnswer : QuaralinModelBase
    {
        public InspectionHistoryAnswer()
        {
        }

        [PrimaryKey]
        public Guid iha_u_row_id { get; set; }

        // Set, Load
        public Guid iha_u_ihd_u_row_id { get; set; }

        // Set, Load
        public Guid iha_u_iqa_u_row_id { get; set; }
    }
}
