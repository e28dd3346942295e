using System.Collections.Generic;
using System.Threading.Tasks;
using ZenleLin.Core;
using ZenleLin.Core.Database;
using ZenleLin.Models.Work;

namespace ZenleLin.Repository.Modules
{
    public class PicturesService
    {
        #region GetSiteImages

        /// <summary>
        /// The photos (work order activities of type PH) of the current site's work orders.
        /// Datasource: LOCAL
        /// </summary>
        public async Task<List<WorkOrderActivity>> GetSiteImages()
        {
            return await Db.Connection.QueryAsync<WorkOrderActivity>(@"
                select woa.*
                  from WorkOrderActivity woa
                  join WorkOrderMaster wom on wom.wom_u_row_id = woa.woa_u_wom_u_row_id collate nocase
                 where woa.woa_c_activity_type = 'PH'
                   and wom.wom_u_sim_u_row_id = ? collate nocase", AppContext.Current.sim_u_row_id.ToDBFormat());
        }

        #endregion
    }
}
