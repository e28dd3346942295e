/*
 * Backs an about screen that shows application, device, user and scanner details and offers
 * language, deactivate and close commands. Most properties are read on demand from the shared
 * application context, app info and registered services. Start fills the OS version and scanner
 * fields once, using the barcode scanner only if one is registered. Deactivate asks for
 * confirmation, calls the server, and on success goes to activation and empties the Outbox and
 * AuditTrail tables.
 */
using System;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using static ZenleLin.Core.AppServices.Services;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Models;
using static ZenleLin.Core.DeviceServices.Services;
using ZenleLin.Core.Resources;
using ZenleLin.Models;
using ZenleLin.Core.Services;

namespace ZenleLin.Core.ViewModels
{
    public class AboutViewModel : QuaralinViewModel
    {
        #region Constructors

        public AboutViewModel()
        {
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each getter builds a new command that simply calls the matching method below.
        /// </summary>
        public IMvxCommand LanguagesCommand
        {
            get
            {
                return new MvxCommand(() => { ShowLanguageForm(); });
            }
        }

        public IMvxCommand DeactivateCommand
        {
            get
            {
                return new MvxCommand(() => { Deactivate(); });
            }
        }

        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(() => { Close(this); });
            }
        }

        #endregion

        #region Properties

        public string CurrentWebAddress
        {
            get
            {
                // Returns null when no base web address is set, rather than throwing on ToString.
                return AppCtx.BaseWebURI == null ? null : AppCtx.BaseWebURI.ToString();
            }
        }

        public string SiteId
        {
            get
            {
                return AppCtx.SiteId == null ? null : AppCtx.SiteId.ToString();
            }
        }

        public string FullName
        {
            get
            {
                // Combines the user name and full name with a dash between them. Returns null when
                // there is no user, which hides the name through IsFullNameVisible.
                return AppCtx.User == null ? null : string.Format("{0} - {1}", AppCtx.User.UserName, AppCtx.User.FullName);
            }
        }

        public bool IsFullNameVisible
        {
            get
            {
                // The format always adds " - ", so a non-null FullName is never empty. Visibility
                // therefore follows whether a user is set.
                return !string.IsNullOrEmpty(FullName);
            }
        }

        public string DeviceId
        {
            get
            {
                return AppCtx.DeviceId.ToString();
            }
        }

        // ScannerType
        private string _scannerType;
        public string ScannerType
        {
            get
            {
                return _scannerType;
            }

            set
            {
                Set(ref _scannerType, value, false, "ScannerType");
            }
        }


        // ScannerFirmware
        private string _scannerFirmWare;
        public string ScannerFirmware
        {
            get
            {
                return _scannerFirmWare;
            }

            set
            {
                Set(ref _scannerFirmWare, value, false, "ScannerFirmware");
            }
        }


        // OSVersion
        private string _osVersion;
        public string OSVersion
        {
            get
            {
                return _osVersion;
            }

            set
            {
                Set(ref _osVersion, value, false, "OSVersion");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Async void, so callers do not wait for the scanner fields to fill. Bindings update when
        /// the setters run.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            try
            {
                IDeviceInfo di = Mvx.Resolve<IDeviceInfo>();
                OSVersion = di.GetDeviceVersion();
                IBarcodeScanner scanner;
                if (Mvx.TryResolve<IBarcodeScanner>(out scanner))
                {
                    // Because && short-circuits, Init is not called on a simulator. Firmware and
                    // type are read only after Init returns true, and scanning is then paused.
                    if (!di.IsSimulator && await scanner.Init())
                    {
                        ScannerFirmware = scanner.ScannerFirmware;
                        ScannerType = scanner.ScannerType;
                        scanner.PauseScanning();
                    }
                    else
                    {
                        // Covers both a simulator and a failed Init.
                        ScannerFirmware = LanguageResources.Common_NotConnected;
                        ScannerType = LanguageResources.Common_NotConnected;
                    }
                }
                else
                {
                    ScannerFirmware = LanguageResources.Common_NotConnected;
                    ScannerType = LanguageResources.Common_NotConnected;

                }
            }
            catch (Exception ex)
            {
                // Any failure, including from resolving IDeviceInfo, is shown as two popups: the
                // message, then the stack trace.
                Popups.ShowPopup(ex.Message);
                Popups.ShowPopup(ex.StackTrace);
            }
        }

        public string VersionDisplay
        {
            get
            {
                // Minor has no padding and Build is padded to two digits. For example, version
                // 2.3.7 shows as "2.3.07" and 2.3.123 as "2.3.123".
                return string.Format("{0}.{1:0}.{2:00}", AppInfo.GetVersion().Major, AppInfo.GetVersion().Minor, AppInfo.GetVersion().Build);
            }
        }

        public string IPAddress
        {
            get
            {
                // An address is given only when an automation server is registered. Otherwise the
                // result is an empty string.
                if (Mvx.CanResolve<TestAutomation.IAutomationServer>())
                {
                    return TestAutomation.AutomationServer.Instance.IPAddress;
                }

                return string.Empty;
            }
        }

        public void ShowLanguageForm()
        {
            this.ShowViewModel<LanguageViewModel>();
        }

        public async void Deactivate()
        {
            // If the user declines, nothing happens and no network call is made.
            if (await Popups.Confirm("Are you sure? This will clear your current configuration and delete all items remaining in your outbox."))
            {
                await PerformNetworkOperation(async () =>
                    {
                        var response = await AppCtx.Deactivate();
                        // The flag is compared as the exact string "True". Any other value shows
                        // the server's message instead.
                        if (response.bAuthorized == "True")
                        {
                            // On success, the app navigates to activation and then deletes all
                            // rows from Outbox and AuditTrail.
                            this.ShowViewModel<ActivationViewModel>();
                            await Database.Db.Connection.ExecuteAsync("delete from Outbox");
                            await Database.Db.Connection.ExecuteAsync("delete from AuditTrail");
                        }
                        else
                        {
                            this.Popups.ShowPopup("Error", response.sMessage);
                        }
                    });
            }
        }
        #endregion
    }
}
