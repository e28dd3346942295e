/*
 * Loads the asset list for one site from the repository and lets a caller pick one asset by its
 * asset id string. Change notifications are raised for LocalAssetMasters and ComparedAssetMaster
 * so bound views can re-read them. GetAssetMasters must have completed before CompareAssetToAssets
 * runs, since the lookup reads AssetMasters.
 */
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Assets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;

namespace EvteDex.WorkRequest.ViewModels.Assets
{
    public class AssetViewModel : QuaralinViewModel
    {
        public AssetViewModel()
        {
        }

        public Guid sum_u_row_id { get; set; }

        public List<AssetMaster> AssetMasters { get; set; }

        public string AssetCodeText { get; set; }

        public AssetMaster AssetMaster { get; set; }

        /// <summary>
        /// Stores the site id and then reloads the list. Because the method is async void, callers
        /// cannot await the load or see its exceptions.
        /// </summary>
        public async void GetAssetMasters(Guid simURowId)
        {
            sum_u_row_id = simURowId;
            await GetAssetMasters();
        }

        public async Task GetAssetMasters()
        {
            AssetMasters = await ZenleLin.Repo.Asset.GetAssetsForSiteAsync(sum_u_row_id);
            RaisePropertyChanged(() => LocalAssetMasters);
        }

        public List<AssetMaster> LocalAssetMasters
        {
            get
            {
                return AssetMasters;
            }
        }

        public void CompareAssetToAssets(string assetId)
        {
            if (!string.IsNullOrEmpty(assetId))
            {
                // If several assets share the id, the first one wins. With no match, AssetMaster
                // becomes null and no notification is raised, so bindings keep the earlier value.
                AssetMaster = AssetMasters.FirstOrDefault(o => o.asm_c_asset_id == assetId);

                if (AssetMaster != null)
                {
                    RaisePropertyChanged(() => ComparedAssetMaster);
                }
            }
        }

        public AssetMaster ComparedAssetMaster
        {
            get
            {
                return AssetMaster;
            }
        }
    }
}
