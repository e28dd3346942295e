/*
 * Shows and edits a nullable asset id as a picker element. Setting the id directly, or through
 * Value or SetValue, starts an asynchronous lookup. That lookup fills the value text with the
 * asset's description, or shows a subtle placeholder when the id is null. Tapping queues a
 * callback on AssetPickerViewModel.AssetSelectedAction and then shows that view model. The
 * callback stores the chosen asset, sets the id and raises asm_u_row_idChanged and
 * FireValueChanged.
 */
using Android.Content;
using Android.Widget;
using Android.Graphics.Drawables;
using ZenleLin.Core.AppServices;
using MvvmCross.Core.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.Models;
using System;
using ZenleLin.Core.Resources;
using ZenleLin.Models;
using ZenleLin.Models.Assets;

namespace ZenleLin.Core.Android.Elements
{
    public class QuaralinAssetPickerElement : QuaralinPickerBase, ZenleLin.Core.Elements.IQuaralinAssetPickerElement
    {
        private AssetMaster _selectedAsset;
        Guid? _asm_u_row_id;

        public QuaralinAssetPickerElement()
        {
        }

        public event EventHandler asm_u_row_idChanged;

        /// <summary>
        /// Because this is async void, the caption and text colour change at once, while the
        /// description appears only after the repository call completes.
        /// </summary>
        async void RefreshAssetName()
        {
            Caption = "Asset".Translate();
            if (asm_u_row_id != null)
            {
                ValueTextView.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
                _selectedAsset = await Repo.Asset.GetAssetAsync(asm_u_row_id.Value);
                ValueTextView.Text = _selectedAsset.asm_c_description;
            }
            else
            {
                ValueTextView.SetTextColor(StyleManager.Instance.ColorForegroundSubtle.ToAndroid());
                ValueTextView.Text = LanguageResources.Assets_PleaseSelectAsset.Translate();
            }
        }

        public Guid? asm_u_row_id
        {
            get { return _asm_u_row_id; }
            set
            {
                _asm_u_row_id = value;
                RefreshAssetName();
            }
        }

        protected override void PickerTapped()
        {
            AssetPickerViewModel.AssetSelectedAction.Enqueue((asset) =>
                {
                    _selectedAsset = asset;
                    // Setting the id also starts RefreshAssetName, which loads the same asset
                    // again; the text set just below shows the description straight away.
                    this.asm_u_row_id = asset.asm_u_row_id;
                    ValueTextView.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
                    ValueTextView.Text = asset.asm_c_description;
                    if (asm_u_row_idChanged != null)
			            asm_u_row_idChanged(this, null);
                    FireValueChanged();
                    
                }
            );

			var requestTranslator = Mvx.Resolve<MvvmCross.Core.Views.IMvxViewDispatcher>();
            requestTranslator.ShowViewModel(new MvxViewModelRequest()
                    {
			        	ViewModelType = typeof (AssetPickerViewModel)
                    }
			);
        }

        public Guid? Value
        {
            get { return asm_u_row_id; }
            set
            {                
                asm_u_row_id = value;
            }
        }

        /// <summary>
        /// Returns the id boxed as object, or null when unset.
        /// </summary>
        public object GetValue()
        {
            if (asm_u_row_id != null)
                return asm_u_row_id;
            else
                return null;
        }

        /// <summary>
        /// Non-null values must be Guid; any other type throws InvalidCastException from the cast.
        /// </summary>
        public void SetValue(object value)
        {
            if (null != value)
                asm_u_row_id = (Guid)value;
            else
                asm_u_row_id = null;
        }
    }  
}
