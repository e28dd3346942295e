using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inspections
{
    public class InspectionMaster : QuaralinModelBase
    {
        public InspectionMaster()
        {
        }

        [PrimaryKey]
        public string inm_u_row_id { get; set; }

        // Load
        public string inm_c_description { get; set; }

        // Load
        public string inm_c_inspectionid { get; set; }

        //These are stored as text because SQLite.Net fails with numerics if there 
        //is a null
        // Load
        public string inm_i_est_time_hours { get; set; }

        // Load
        public string inm_i_est_time_minutes { get; set; }

        // Load
        public string inm_u_sim_u_row_id { get; set; }

        public bool inm_b_ondemand_handheld { get; set; }

        // Load
        public int nsectioncount { get; set; }

        // Load
        public int nQuestionCount { get; set; }

        // Load
        public int bHasPhotoQuestion { get; set; }

        // Load
        public int bHasFileQuestion { get; set; }

        public string inm_c_notes { get; set; }
    }
}
