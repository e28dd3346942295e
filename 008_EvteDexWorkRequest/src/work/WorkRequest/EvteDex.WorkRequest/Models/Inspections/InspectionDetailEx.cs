using ZenleLin.Models.Inspections;

namespace EvteDex.WorkRequest.Models.Inspections
{
    public class InspectionDetailEx : InspectionDetail
    {
        public InspectionDetailEx()
        {

        }

        public string iqm_c_question { get; set; }
        public bool iqm_b_allow_na { get; set; }
        public string iqm_c_Help { get; set; }
    }
}
