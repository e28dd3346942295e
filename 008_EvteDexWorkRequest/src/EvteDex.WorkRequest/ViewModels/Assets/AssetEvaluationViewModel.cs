namespace EvteDex.WorkRequest.ViewModels.Assets
{
    using System;

    using ZenleLin.Core.ViewModels;
    using ZenleLin.Models;
    using ZenleLin.Models.Assets;
    using static ZenleLin.Repo;

    /// <summary>The asset evaluation view model.</summary>
    public class AssetEvaluationViewModel : QuaralinViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="AssetEvaluationViewModel"/> class.</summary>
        public AssetEvaluationViewModel()
        {
        }

        /// <summary>Gets or sets the asset master.</summary>
        private AssetMaster _assetMaster { get; set; }

        /// <summary>Gets the asset master.</summary>
        public AssetMaster AssetMaster
        {
            get
            {
                return _assetMaster;
            }
        }

        /// <summary>Gets or sets the the site asset row id</summary>
        private Guid _asm_u_row_id { get; set; }

        /// <summary>Gets the clr primary key for asset master.</summary>
        public Guid asm_u_row_id
        {
            get { return _asm_u_row_id; }
            set
            {
                _asm_u_row_id = value;
            }
        }

        /// <summary>The start.</summary>
        public override async void Start()
        {
            base.Start();
            _assetMaster = await Asset.GetAssetAsync(asm_u_row_id);
            RaisePropertyChanged(() => AssetMaster);
        }
    }
}
