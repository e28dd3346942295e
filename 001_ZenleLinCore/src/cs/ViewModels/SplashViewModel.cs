/*
 * Runs the splash screen, which does the app's startup work the first time it appears. It
 * initialises the app context, and when a database is required it loads the database, menu and
 * language resources in sequence. Then it picks the next screen from the SkipAuth flag or from the
 * stored app state, and records usage. The _initialized flag makes any later appearance simply
 * close the splash, and Start keeps it off the back stack.
 */
using System;
using System.Linq;
using ZenleLin.Core.AppServices;
using static ZenleLin.Core.AppServices.Services;
using ZenleLin.Core.Database;
using static ZenleLin.Core.DeviceServices.Services;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Models;
using ZenleLin.Core.Resources;
using ZenleLin.Core.Utils;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Common;
using ZenleLin.Models.Sync;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.ViewModels
{
	public class SplashViewModel : QuaralinViewModel
	{

		public string AppName
		{
			get
			{
				return AppInfo.GetAppName();
			}
		}

		public string Version
		{
			get
			{
				// Minor uses the format "0" and Build uses "00", so a version of 2.3.7 displays as
				// "2.3.07".
				return String.Format("{0}.{1:0}.{2:00}", AppInfo.GetVersion().Major, AppInfo.GetVersion().Minor, AppInfo.GetVersion().Build);
			}
		}

		/// <summary>
		/// Set only at the end of DidAppear, after routing finishes, so that a later appearance
		/// closes the splash instead of routing again.
		/// </summary>
		private bool _initialized = false;

        public SplashViewModel()
			: base()
        {
        }

		public override void Start()
		{
			base.Start();

            // Do not allow the user to go back to this Splash Screen.
            DropThisFromBackStack = true;
		}

		public override async void DidAppear()
		{
			AppContext.AppStates state = default(AppContext.AppStates);

			// The context is awaited before base.DidAppear and before every AppContext.Current
			// read below.
			await AppContext.InitAsync();

			base.DidAppear();

			if (_initialized)
			{
				Close(this);
                return;
            }

            //Load application resources from database if the app uses it
            if (AppInfo.RequiresDatabase)
            {
                await Db.Init();
                await AppServices.AppMenu.Instance.LoadMenu();

                await LanguageManager.Instance.PopulateFromDatabaseAsync();
            }

			// SkipAuth goes straight to the home view model and ignores the stored state entirely.
			if (AppInfo.SkipAuth)
			{
				var homeType = AppInfo.GetHomeViewModelType();
				ShowViewModel(homeType);
			}
			else
            { 
                state = AppContext.Current.State;
    			switch (state)
    			{
    				case AppContext.AppStates.New:
    					ShowViewModel<EULAViewModel>();
    					break;
    				case AppContext.AppStates.AcceptedEULA:
    					ShowViewModel<ActivationViewModel>();
    					break;
    				case AppContext.AppStates.Activated:
    					ShowViewModel<LoginViewModel>();
    					break;
    				case AppContext.AppStates.Authorized:
    					// The usage id joins the site id and the user name with "|"; for example,
    					// site "S1" and user "user1" give "S1|user1".
    					Usage.SetUserId(AppContext.Current.SiteId + "|" + AppContext.Current.User.UserName);

    					// The static SelectionMode is set before navigating so that the site
    					// selection view model starts in OnlineForUser mode.
    					SiteSelectionViewModel.SelectionMode = SiteSelectionModes.OnlineForUser;
    					ShowViewModel<SiteSelectionViewModel>(BoolLaunchArg.Create("SITE_SWITCHER", true));
    					Usage.LogPageView("App Startup - No Site", string.Empty);
    					break;

    				case AppContext.AppStates.SiteSelected:
    					Usage.SetUserId(AppContext.Current.SiteId + "|" + AppContext.Current.User.UserName);

                        if (AppInfo.RequiresDatabase)
                        {
                            // Finds the most recent sync whose status matches 'Success'
                            // case-insensitively. Any returns true if at least one such row
                            // exists.
                            bool hasValidSync = (await Db.Connection.QueryAsync<SyncHistory>("select * from SyncHistory where snc_c_status = 'Success' collate nocase order by snc_d_end desc limit 1")).Any();
    						if (hasValidSync)
    						{
                                Usage.LogPageView("App Startup - Ready", string.Empty);
                                ShowViewModel(AppInfo.GetHomeViewModelType());
                            }
                            else
                            {
                                Usage.LogPageView("App Startup - No Data", string.Empty);
                                // With no successful sync, the sync view model opens with mode
                                // "initialsync".
                                ShowViewModel(AppInfo.GetSyncViewModelType(), new MvvmCross.Core.ViewModels.MvxBundle(new System.Collections.Generic.Dictionary<string, string> { { "mode", "initialsync" } }));
                            }
                        }
                        else
                        {
                            Usage.LogPageView("App Startup - No Db Required", string.Empty);
                            ShowViewModel(AppInfo.GetHomeViewModelType());
                        }
                        break;

    				// An unrecognised state is routed to the EULA, the same as New.
    				default:
    					ShowViewModel<EULAViewModel>();
    					break;
    			}
            }

            // Runs after every branch, including SkipAuth.
            Usage.SetUserInfo(AppContext.Current.User.UserName, AppContext.Current.User.FullName);

		    _initialized = true;
        }

		public override void DidDisappear()
		{
			base.DidDisappear();
		}


	}
}
