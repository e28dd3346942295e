/*
 * Collects the settings needed to register this device with a server and submits them. The
 * constructor fills the request with device and app details. The user then types the site URL,
 * customer id, site id and PIN, or scans a QR code that fills them and triggers activation at
 * once. Activate checks the four fields locally, sends the request inside PerformNetworkOperation,
 * and moves to login only when the reply has a non-empty activation GUID and a row id. Start sets
 * DropThisFromBackStack, and BackWasClicked returns false for every back press.
 */
using System;
using MvvmCross.Core.ViewModels;
using static ZenleLin.Core.AppServices.Services;
using ZenleLin.Core.Models;
using ZenleLin.Core.Services;
using static ZenleLin.Core.DeviceServices.Services;
using static ZenleLin.Core.Models.ActivationModel;
using ZenleLin.Core.Resources;
using MvvmCross.Platform;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenleLin.Core.ViewModels
{
    public class ActivationViewModel : QuaralinViewModel
    {
        public ActivationViewModel()
        {
            ActivationModel = new Request();
            ActivationModel.DeviceOEM = DeviceInfo.GetDeviceOEM();
            ActivationModel.DeviceType = DeviceInfo.GetDeviceType();
            ActivationModel.DeviceOS = DeviceInfo.GetDeviceOS();
            ActivationModel.DeviceOSVersion = DeviceInfo.GetDeviceVersion();
            ActivationModel.DeviceId = AppCtx.DeviceId;
            ActivationModel.DeviceDescription = DeviceInfo.GetDeviceName();
            ActivationModel.AppVersion = AppInfo.GetVersion().ToString(3);
            ActivationModel.AppName = AppInfo.GetAppKey();
            ActivationModel.DeviceSerialNumber = DeviceInfo.GetDeviceUniqueID();
            ActivationModel.LanguageCode = DeviceInfo.GetDefaultLanguageCode();
        }
        /// <summary>
        /// The private setter keeps this instance fixed, so typed input and scanned values both
        /// change this one request object.
        /// </summary>
        public Request ActivationModel { get; private set; }

        public async void Activate()
        {
            // Every missing field is collected before anything is shown, so all problems appear
            // together in one validation popup.
            List<ValidationError> errors = new List<ValidationError>();

            if (string.IsNullOrEmpty(ActivationModel.SiteURL))
            {
                errors.Add(ValidationError.Create(ValidationError.ErrorTypes.Info, LanguageResources.Activation_URL_Missing));
            }
            if (string.IsNullOrEmpty(ActivationModel.CustomerId))
            {
                errors.Add(ValidationError.Create(ValidationError.ErrorTypes.Info, LanguageResources.Activation_CustomerID_Missing));
            }
            if (string.IsNullOrEmpty(ActivationModel.SiteID))
            {
                errors.Add(ValidationError.Create(ValidationError.ErrorTypes.Info, LanguageResources.Activation_SiteID_Missing));
            }
            if (string.IsNullOrEmpty(ActivationModel.SitePIN))
            {
                errors.Add(ValidationError.Create(ValidationError.ErrorTypes.Info, LanguageResources.Activation_Code_Missing));
            }
            if (errors.Count > 0)
            {
                Popups.ShowValidationErrors(errors);
                return;
            }

            // Reached only when all four fields are present; the second argument is passed as the
            // in-progress message for the call.
            await PerformNetworkOperation(async () =>
                {
                    var response = await Activation.Activate(ActivationModel);
                    if (response == null)
                    {
                        PopupDialog.ShowPopup(AppInfo.GetAppName(), LanguageResources.Activation_Unsuccessful);
                    }
                    else
                    {
                        // The reply counts as a failure if either the GUID is empty or
                        // hhm_u_row_id is null; its Message is then shown, unlike the generic
                        // unsuccessful text used when there is no reply at all.
                        if (response.ActivationGuid == Guid.Empty || response.hhm_u_row_id == null)
                        {
                            PopupDialog.ShowPopup(AppInfo.GetAppName(), response.Message);
                        }
                        else
                        {
                            IsBusy = false;
                            this.ShowViewModel<LoginViewModel>();
                        }
                    }
                }, LanguageResources.Activation_Activating);
        }

        public override void Start()
        {
            base.Start();
            DropThisFromBackStack = true;
        }

        public async Task ScanQRCode()
        {
            ICameraBarcodeScanner csc = Mvx.Resolve<ICameraBarcodeScanner>();
            var result = await csc.ScanNow(true);
            // Cancelled or failed scans end silently, with no popup.
            if (!result.IsCancelled && !result.IsUnable)
            {
                var strArray = result.Text.Split('|');
                // At least five pipe-separated parts are required, in the order URL, customer id,
                // site id, PIN, email. For example, "u|c|s|p|e" splits into five parts and passes,
                // any parts after the fifth are ignored, and a code with four parts shows the
                // invalid-barcode popup.
                if (strArray.Length > 4)
                {
                    ActivationModel.SiteURL = strArray[0];
                    ActivationModel.CustomerId = strArray[1];
                    ActivationModel.SiteID = strArray[2];
                    ActivationModel.SitePIN = strArray[3];
                    ActivationModel.Email = strArray[4];
                    // The fields were set directly on the request object, so a change on the whole
                    // model is raised for bindings to reread them.
                    RaisePropertyChanged(() => ActivationModel);
                    // Activate is async void and not awaited, so ScanQRCode completes before
                    // activation does; Activate still runs its own validation on the scanned
                    // values.
                    Activate();
                }
                else
                {
                    Popups.ShowPopup(AppInfo.GetAppName(), "Invalid Barcode " + result.Text);
                }
            }
        }

        public bool HasBarcodeScanner
        {
            get
            {
                // The scanner service is resolved again on every read.
                return Mvx.Resolve<ICameraBarcodeScanner>().HasBarcodeScanner;
            }
        }

        public IMvxCommand ActivateCommand
        {
            get
            {
                return new MvxCommand(() => { Activate(); });
            }
        }
        public IMvxCommand ScanQRCodeCommand
        {
            get
            {
                return new MvxCommand(async () => { await ScanQRCode(); });
            }
        }
        public string VersionNumber
        {
            get
            {
                return AppInfo.GetVersion().ToString();
            }
        }

        public string PageName { get { return string.Format("{0} {1}", AppInfo.GetAppName(), LanguageResources.Activation_PageName); } }

        public IMvxCommand PINEnteredCommand
        {
            get
            {
                // Only hides the keyboard; entering the PIN does not start activation.
                return new MvxCommand(HideKeyboard);
            }
        }

        public override bool BackWasClicked()
        {
            return false;
        }
    }
}
