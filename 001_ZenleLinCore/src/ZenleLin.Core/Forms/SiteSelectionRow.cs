/*
 * Fills a site list row from a SiteModel by copying sim_c_description into the row's SiteValue
 * element.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.Rows;
using ZenleLin.Models.Common;

namespace ZenleLin.Core.Forms
{
    public class SiteModelRowBinder : IQuaralinListRowBinder<SiteModel>
    {
        public ZenleLin.Core.Rows.IQuaralinListRow<SiteModel> Row { get; set; }

        public SiteModelRowBinder ()
        {

        }

        public void Bind(SiteModel model)
        {
            // Row must be set and must implement ISiteRow; otherwise mRow is null and the next
            // line throws.
            var mRow = Row as ISiteRow;

            mRow.SiteValue.Value = model.sim_c_description;
        }
    }
}
