namespace EvteDex.WorkRequest.ViewModels.Assets
{
    using System;
    using System.Collections.ObjectModel;

    using ZenleLin.Core;
    using ZenleLin.Core.ViewModels;
    using ZenleLin.Models;
    using ZenleLin.Models.Assets;
    using static ZenleLin.Repo;

    /// <summary>
    /// The asset evaluation list view model.
    /// </summary>
    public class AssetEvaluationListViewModel : QuaralinViewModel
    {
        /// <summary>
        /// The private asset master collection.
        /// </summary>
        private ObservableCollection<AssetMaster> _assetMasters;

        /// <summary>Initializes a new instance of the <see cref="AssetEvaluationListViewModel"/> class.</summary>
        public AssetEvaluationListViewModel()
        {
        }

        /// <summary>
        /// Gets or sets the site identifier.
        /// </summary>
        public Guid SiteId { get; set; }

        /// <summary>
        /// Gets the asset masters.
        /// </summary>
        public ObservableCollection<AssetMaster> AssetMasters
        {
            get
            {
                return _assetMasters;
            }
        }

        /// <summary>The start.</summary>
        public override async void Start()
        {
            base.Start();
            _assetMasters = (await Asset.GetAssetsForSiteAsync(SiteId)).ToObservableCollection();
            RaisePropertyChanged(() => AssetMasters);
        }
    }
}
