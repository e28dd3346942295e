/*
 * Serves as the shared base for the app's screen view models. It keeps a counted busy state that
 * it pushes to the view through OnBusy and OnNotBusy. It wraps async work so that failures are
 * logged, stored and shown in a popup through HandleDataError. Between DidAppear and DidDisappear
 * it listens for SyncStatusMessage and mirrors sync state into SyncInProgress, calling the
 * BeginSync, EndSync and SyncCompleted hooks. The ShowViewModel overloads serialize arguments as
 * JSON into a ViewModelTransferObject and can attach an ACTION bundle taken from the back-stack
 * flags. On the receiving screen, Init unpacks that payload into launch parameters, which the
 * typed Get*NavParam helpers parse.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using MvvmCross.Core.ViewModels;
using Newtonsoft.Json;
using ZenleLin.Core.Database;
using ZenleLin.Core.Models;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Resources;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace ZenleLin.Core.ViewModels
{
    /// <summary>
    /// Base view model implementation
    /// </summary>
    public class QuaralinViewModel : MvxViewModel, IQuaralinViewModel
    {    
        /// <summary>
        /// Holds the messenger subscription made in DidAppear and stays null until then;
        /// DidDisappear uses it to unsubscribe, and keeping it in a field keeps the MvvmCross
        /// subscription referenced while the screen is shown.
        /// </summary>
        private MvxSubscriptionToken _syncingSubscriptionToken;
        /// <summary>
        /// Backs IsBusy as a count of outstanding busy requests rather than a flag; the IsBusy
        /// setter never lets it go below zero.
        /// </summary>
        private int _isBusyCount = 0;
        private bool _syncInProgress = false;
        private bool _isDoneVisible = false;
        private bool _isBackButtonVisible = false;
        private bool _isCancelVisible = false;
        /// <summary>
        /// Stays null until Init runs, after which it is always a dictionary, possibly empty; every
        /// Get*NavParam helper treats null the same as a missing key.
        /// </summary>
        private Dictionary<string,string> _launchParams = null;
        /// <summary>
        /// Stored by Init so GetPayload can deserialize the JSON later on demand.
        /// </summary>
        private ViewModelTransferObject _payload = null;
        private string _busyMessage = LanguageResources.Common_Loading;
        /// <summary>
        /// Read by the ShowViewModel overloads when a navigation starts; if both flags are set,
        /// ClearBackStack wins.
        /// </summary>
        private bool _dropThisFromBackStack = false;
        private bool _clearBackStack = false;

        #region Constructor
        public QuaralinViewModel()
        {                        
        }
        #endregion

        #region Events
        /// <summary>
        /// Views subscribe to these events; every raise below checks for a null handler first, so
        /// with no view attached the calls do nothing.
        /// </summary>
        public event EventHandler RequestRedraw;
        public event EventHandler<string> OnBusy;
        public event EventHandler OnNotBusy;        
        public event EventHandler<bool> OnChangeScollingEnabled;
        public event EventHandler RedrawHeader;
        public event EventHandler HideKeyboardEvent;
        #endregion

        #region Redraw
        public virtual async Task Refresh()
        {
            // Hands SyncNow to a thread-pool thread; the returned task finishes once the request
            // message is published, not when the sync itself completes.
            await Task.Run(() =>
            {
                SyncNow();
            });
        }
        #endregion

        #region IsBusy
        public bool IsBusy
        {
            get
            {
                return _isBusyCount > 0;
            }
            set
            {
                //Because we can sometimes have two things going on which want to show the busy indicator possibly at the same time
                //we will use a counter so the indicator doesn't go away until all of the busy operations are complete.
                //The message shown will be the most recently set message

                if(value == true)
                {
                    _isBusyCount += 1;
                }
                else
                {
                    _isBusyCount -= 1;
                }

                // Clamps the count at zero, so an extra false on an idle model leaves it at 0 and
                // a single later true still shows the indicator.
                _isBusyCount = Math.Max(_isBusyCount, 0);
                
                // Raised on every set, even when the effective busy value does not change.
                RaisePropertyChanged(() => IsBusy);
                // OnBusy fires on every set that leaves the count positive; true, true, false
                // raises OnBusy three times, with counts 1, 2 and 1, and OnNotBusy only fires once
                // the count reaches 0.
                if(IsBusy && OnBusy != null)
                {
                    OnBusy(this, BusyMessage);
                }
                if(IsBusy == false && OnNotBusy != null)
                {
                    OnNotBusy(this, null);
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Hook called by SyncStatusMessageHandler just before SyncInProgress becomes true; EndSync
        /// is likewise called just before it becomes false.
        /// </summary>
        protected virtual void BeginSync()
        {

        }

        protected virtual void EndSync()
        {

        }
        #endregion

        #region Redraw
        /// <summary>
        /// Raises both the content and header redraw, while RaiseRefreshHeader raises the header
        /// one alone.
        /// </summary>
        public void Redraw()
        {
            if(RequestRedraw != null)
            {
                RequestRedraw(this, null);
            }
            if(RedrawHeader != null)
            {
                RedrawHeader(this, null);
            }
        }

        public void RaiseRefreshHeader()
        {
            if(RedrawHeader != null)
            {
                RedrawHeader(this, null);
            }
        }
        #endregion

        #region Scrolling
        public void SetScrollEnabled(bool enabled)
        {
            if(OnChangeScollingEnabled != null)
            {
                OnChangeScollingEnabled(this, enabled);
            }
        }
        #endregion

        #region LoadingMessage
        /// <summary>
        /// The message is read only when OnBusy fires, so set it before setting IsBusy to true for
        /// it to reach the view; the setter raises a change only when the text actually differs.
        /// </summary>
        public string BusyMessage
        {
            get
            {
                return _busyMessage;
            }
            set
            {
                if(_busyMessage != value)
                {
                    _busyMessage = value;
                    RaisePropertyChanged(() => BusyMessage);
                }
            }
        }
        #endregion 

        #region PerformNetworkOperation
        protected async Task<bool> PerformNetworkOperation(Func<Task> action, string waitMessage = null)
        {
            bool wasSuccessful = true;

            // The finally block decrements what this line adds, so the busy count stays balanced
            // even when the action throws.
            IsBusy = true;
            try
            {
                await action();
            }
            catch(Exception ex)
            {
                // Any exception is turned into a false result; HandleDataError is told not to
                // close the screen, so the user stays on the current page.
                wasSuccessful = false;
                //an error already reported to popups, just show this simple error using the generic data error handler
                HandleDataError("NetworkError", ex.Message, ex, false);
            }
            finally
            {
                IsBusy = false;
            }

            return wasSuccessful;
        }
        #endregion

        #region PerformLocalOperation
        protected async Task<T> PerformLocalOperation<T>(Func<Task<T>> action)
        {
            IsBusy = true;
            try
            {
                // On success the action's result is returned after the finally block has cleared
                // this busy request.
                return await action();
            }
            catch(Exception ex)
            {
                // HandleDataError is async void and is not awaited, so the finally block runs and
                // busy drops while its logging and popup are still pending.
                HandleDataError("LocalError", ex.Message, ex, false);
                // A failure returns default(T), which is null for reference types and 0 for int,
                // so callers cannot tell a failure from a real default result.
                return default(T);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion

        #region Keyboard
        public void HideKeyboard()
        {
            if(HideKeyboardEvent != null)
            {
                HideKeyboardEvent(this, null);
            }
        }
        #endregion 

        #region Helpers
        /// <summary>
        /// Helper to avoid hard coding the property names
        /// </summary>
        protected static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            // Resolves a lambda such as () => Title to the string "Title"; a body that is not a
            // member access, or that accesses a field rather than a property, throws
            // ArgumentException.
            if (propertyExpression == null)
            {
                throw new ArgumentNullException("propertyExpression");
            }
            var memberExp = propertyExpression.Body as MemberExpression;
            if (memberExp == null)
            {
                throw new ArgumentException("Invalid argument", "propertyExpression");
            }
            var propertyInfo = memberExp.Member as System.Reflection.PropertyInfo;
            if (propertyInfo == null)
            {
                throw new ArgumentException("Argument is not a property", "propertyExpression");
            }
            return propertyInfo.Name;
        }

        protected bool Set<T>(string propertyName, ref T field, T newValue = default(T),
          bool broadcast = false) {
            // Compares with EqualityComparer<T>.Default; when the values are equal nothing is
            // assigned or raised and false is returned.
            if (EqualityComparer<T>.Default.Equals(field, newValue)) {
                return false;
            }

            field = newValue;
            RaisePropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// When called from a property setter, CallerMemberName fills propertyName with that
        /// property's name, so Set(ref _title, value) inside Title raises a change for "Title".
        /// </summary>
        protected bool Set<T>(ref T field, T newValue = default(T),
            bool broadcast = false,
            [CallerMemberName] string propertyName = null) {
            if (EqualityComparer<T>.Default.Equals(field, newValue)) {
                return false;
            }

            field = newValue;
            RaisePropertyChanged(propertyName);
            return true;
        }
        #endregion

        #region App Context
        public AppContext AppCtx
        {
            get
            {
                // Reads AppContext.Current on every access rather than caching it.
                return AppContext.Current;
            }
        }
        #endregion

        #region Sync
        public void SyncStatusMessageHandler(SyncStatusMessage msg)
        {
            // Only the started and completed statuses are acted on; others, such as the
            // StartNewSync request that SyncNow publishes, fall through unchanged.
            switch(msg.Status)
            {
                case SyncStatusMessage.StatusTypes.SyncHasStarted:
                    BeginSync();
                    SyncInProgress = true;
                    break;
                case SyncStatusMessage.StatusTypes.SyncCompleted:
                    EndSync();
                    SyncInProgress = false;
                    break;
            }
        }

        protected virtual void SyncCompleted()
        {
            //default will do nothing
        }

        public bool SyncInProgress 
        {
            get
            {
                return _syncInProgress;
            }
            set
            {
                // SyncCompleted runs only on a true-to-false transition and before the field is
                // updated, so inside that hook SyncInProgress still reads true; setting false
                // while already false does not call it.
                if(value == false && _syncInProgress == true)
                {
                    SyncCompleted();
                }

                _syncInProgress = value;
                RaisePropertyChanged(() => SyncInProgress);
            }
        }

        public void SyncNow()
        {
            // Only publishes a request for a new sync; this class does not run the sync, and its
            // own handler ignores this status.
            IMvxMessenger messenger = Mvx.Resolve<IMvxMessenger> ();
            messenger.Publish (new SyncStatusMessage (this, SyncStatusMessage.StatusTypes.StartNewSync));
        }

        public IMvxCommand SyncNowCommand
        {
            get
            {
                // Builds a new command object on every read of the property.
                return new MvxCommand(() => SyncNow());
            }
        }
        #endregion

        #region Abstract Overrides
        public IPopupDialog Popups 
        {
            get
            {
                // Forwards on every read to the static device service locator, as Storage does
                // below.
                return ZenleLin.Core.DeviceServices.Services.PopupDialog;
            }
        }

        public IStorage Storage 
        {
            get
            {
                return ZenleLin.Core.DeviceServices.Services.Storage;
            }
        }

        /// <summary>
        /// Override in sub classes to do processing after attachment to view
        /// </summary>
        public virtual void DidAppear()
        {
            _syncingSubscriptionToken = Mvx.Resolve<IMvxMessenger> ().Subscribe<SyncStatusMessage> (SyncStatusMessageHandler);
            // Seeds the flag from the app-wide state, because a sync may have started before this
            // subscription existed and its start message would have been missed.
            SyncInProgress = AppContext.Current.SyncInprogress;

            // Page views are logged under the runtime type name plus "-Enter", and DidDisappear
            // logs the same name with "-Leave".
            ZenleLin.Core.DeviceServices.Services.Usage.LogPageView(this.GetType().ToString() + "-Enter", string.Empty);
        }

        /// <summary>
        /// Override in sub classes to do processing after de-attachment from view
        /// </summary>
        public virtual void DidDisappear()
        {
            ZenleLin.Core.DeviceServices.Services.Usage.LogPageView(this.GetType().ToString() + "-Leave", string.Empty);
            // If a sync was shown as running, this transition fires SyncCompleted as the screen
            // leaves.
            SyncInProgress = false;

            if(_syncingSubscriptionToken != null)
            {
                Mvx.Resolve<IMvxMessenger> ().Unsubscribe<SyncStatusMessage>(_syncingSubscriptionToken);
            }
        }

        /// <summary>
        /// Override in sub classes to do processing before attachment to view
        /// </summary>
        public virtual void WillAppear()
        {
            //do nothing
        }

        public void ConnectivityChanged()
        {
            // A connectivity change only triggers a full redraw of content and header.
            Redraw();
        }

        public virtual void SearchBarTextChanged(string searchText)
        {
            //do nothing
        }

        /// <summary>
        /// Handler for the Done button wiring from View
        /// </summary>
        /// <returns>true if the event is handled at the ViewModelLevel and Should not 
        /// be handled at the View Level(ie, don't run DoneCommand)</returns>
        public virtual bool DoneWasClicked()
        {
            // The base returns true, so by default the view treats Done as handled and skips
            // DoneCommand.
            return true;
        }

        /// <summary>
        /// Handler for the Cancel button wiring from View
        /// </summary>
        public virtual void CancelWasClicked()
        {
            //do nothing by default
        }

        /// <summary>
        /// Override the Back button behavior.  Some modal form content might want to stay open until cancel or done is clicked
        /// </summary>
        /// <returns>returns true if the event is handled and should not continue processing</returns>
        public virtual bool BackWasClicked()
        {
            // The base closes this view model through MvvmCross and reports the back press as
            // handled.
            base.Close(this);
            return true;
        }

        /// <summary>
        /// override in sub classes to handle when an app, or specific view model is about to be put to the background
        /// </summary>
        public virtual void AppWillResignActivation()
        {
            //do nothing
        }

        /// <summary>
        /// override in sub classes to handle when an app, or specific view model is about to be put to the background
        /// </summary>
        public virtual void AppDidEnterBackground()
        {
            //do nothing
        }

        /// <summary>
        /// override in sub classes to handle when an app, or specific view model is about to be put to the background
        /// </summary>
        public virtual void AppWillTerminate()
        {
            //do nothing
        }

        

        #endregion

        #region Event Driven UI Changes
        /// <summary>
        /// Each of these visibility setters always raises a change and a header redraw, even when
        /// the value is unchanged.
        /// </summary>
        public bool IsDoneVisible
        {
            get
            {
                return _isDoneVisible;
            }
            set
            {
                _isDoneVisible = value;
                RaisePropertyChanged(() => IsDoneVisible);
                if(RedrawHeader != null)
                {
                    RedrawHeader(this, null);
                }
            }
        }

        public bool IsBackButtonVisible
        {
            get
            {
                return _isBackButtonVisible;
            }
            set
            {
                _isBackButtonVisible = value;
                RaisePropertyChanged(() => IsBackButtonVisible);
                if(RedrawHeader != null)
                {
                    RedrawHeader(this, null);
                }
            }
        }

        public bool IsCancelVisible
        {
            get
            {
                return _isCancelVisible;
            }
            set
            {
                _isCancelVisible = value;
                RaisePropertyChanged(() => IsCancelVisible);
                if(RedrawHeader != null)
                {
                    RedrawHeader(this, null);
                }
            }
        }

        public virtual bool WillDisappear()
        {
            // The base returns true; subclasses override this to return something else.
            return true;
        }
        #endregion

        #region View Model Navigation
        /// <summary>
        /// Sends obj as an Object payload and does not read the back-stack flags; the target gets
        /// empty launch parameters from Init and reads obj with GetPayload&lt;T&gt;.
        /// </summary>
        public void ShowViewModel<V,T>(T obj) where V : IMvxViewModel
        {
            ViewModelTransferObject payload = new ViewModelTransferObject()
            {
                PayloadType = ViewModelTransferObject.PayloadTypes.Object,
                JSON = JsonConvert.SerializeObject(obj)
            };
            base.ShowViewModel<V>(payload);
        }

        public void ShowViewModel<V>(params ILaunchArg[] launchArgs) where V : IMvxViewModel
        {
            Dictionary<string,string> dict = new Dictionary<string, string>();
            // Each Value is stored as its ToString text, so every Value must be non-null; a
            // repeated Key makes Dictionary.Add throw ArgumentException.
            foreach(ILaunchArg la in launchArgs)
            {
                dict.Add(la.Key, la.Value.ToString());
            }
                
            ViewModelTransferObject payload = new ViewModelTransferObject()
            {
                PayloadType = ViewModelTransferObject.PayloadTypes.Dictionary,
                JSON = JsonConvert.SerializeObject(dict)
            };

            // With ClearBackStack set, the navigation carries ACTION=DROPALL in a presentation
            // bundle; DropThisFromBackStack alone gives ACTION=DROPCURRENT, and neither flag sends
            // no bundle.
            if (this.ClearBackStack)
            {
                Dictionary<string, string> bundleData = new Dictionary<string, string>();
                bundleData.Add("ACTION", "DROPALL");
                MvxBundle bundle = new MvxBundle(bundleData);

                base.ShowViewModel<V>(payload, bundle);
            }
            else if (this.DropThisFromBackStack)
            {
                Dictionary<string, string> bundleData = new Dictionary<string, string>();
                bundleData.Add("ACTION", "DROPCURRENT");
                MvxBundle bundle = new MvxBundle(bundleData);

                base.ShowViewModel<V>(payload, bundle);
            }
            else
            {
                base.ShowViewModel<V>(payload);
            }
        }

        /// <summary>
        /// Follows the same flag order as the launch-argument overload, but sends no payload, so
        /// the target's Init sees a null payload.
        /// </summary>
        public void ShowViewModel(Type viewModelType)
        {
            if (this.ClearBackStack)
            {
                Dictionary<string, string> bundleData = new Dictionary<string, string>();
                bundleData.Add("ACTION", "DROPALL");
                MvxBundle bundle = new MvxBundle(bundleData);

                base.ShowViewModel(viewModelType, bundle);
            }
            else if (this.DropThisFromBackStack)
            {
                Dictionary<string, string> bundleData = new Dictionary<string, string>();
                bundleData.Add("ACTION", "DROPCURRENT");
                MvxBundle bundle = new MvxBundle(bundleData);

                base.ShowViewModel(viewModelType, bundle);
            }
            else
            {
                base.ShowViewModel(viewModelType);
            }
        }

        /// <summary>
        /// Same bundle choice as above, for a view model given by type parameter with no payload.
        /// </summary>
        public void ShowViewModel<V>() where V : IMvxViewModel
        {
            if (this.ClearBackStack)
            {
                Dictionary<string, string> bundleData = new Dictionary<string, string>();
                bundleData.Add("ACTION", "DROPALL");
                MvxBundle bundle = new MvxBundle(bundleData);

                base.ShowViewModel<V>(bundle);
            }
            else if (this.DropThisFromBackStack)
            {
                Dictionary<string, string> bundleData = new Dictionary<string, string>();
                bundleData.Add("ACTION", "DROPCURRENT");
                MvxBundle bundle = new MvxBundle(bundleData);

                base.ShowViewModel<V>(bundle);
            }
            else
            {
                base.ShowViewModel<V>();
            }
        }

        /// <summary>
        /// Receives the transfer object sent by the ShowViewModel overloads; only a Dictionary
        /// payload with JSON fills the launch parameters, and any other case leaves them empty so
        /// the getters return their defaults.
        /// </summary>
        public void Init(ViewModelTransferObject payload)
        {
            _payload = payload;
            if(_payload != null 
                && _payload.JSON != null 
                && _payload.PayloadType == ViewModelTransferObject.PayloadTypes.Dictionary)
            {
                _launchParams = (Dictionary<string,string>)GetPayload<Dictionary<string,string>>();
            }
            else
            {
                _launchParams = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Returns null when the key is missing or its text does not parse as a Guid.
        /// </summary>
        public Guid? GetGuidNavParam(string name)
        {
            if(_launchParams == null)
            {
                return null;
            }

            if(_launchParams.ContainsKey(name) == false)
            {
                return null;
            }

            Guid g;
            if(Guid.TryParse(_launchParams[name], out g))
            {
                return g;
            }

            return null;
        }

        /// <summary>
        /// Returns the raw stored text, or null when the key is missing.
        /// </summary>
        public string GetStringNavParam(string name)
        {
            if(_launchParams == null)
            {
                return null;
            }

            if(_launchParams.ContainsKey(name) == false)
            {
                return null;
            }

            return _launchParams[name];
        }

        public bool? GetBoolNavParam(string name, bool? defaultValue = null)
        {
            if(_launchParams == null)
            {
                return defaultValue;
            }

            if(_launchParams.ContainsKey(name) == false)
            {
                return defaultValue;
            }

            // Exact, case-sensitive match with "true"; a missing key gives defaultValue, but a
            // present key with any other text, such as "True", gives false. BoolLaunchArg
            // lowercases its text to match.
            return (_launchParams[name] == "true");
        }

        public DateTime? GetDateTimeNavParam(string name, DateTime? defaultDateTime = null)
        {
            if(_launchParams == null)
            {
                return defaultDateTime;
            }

            if(_launchParams.ContainsKey(name) == false)
            {
                return defaultDateTime;
            }

            DateTime result;
            // Parsed with the current culture; DateLaunchArg wrote the value with
            // DateTime.ToString(), which drops fractional seconds, so round-trips lose sub-second
            // precision.
            if(DateTime.TryParse(_launchParams[name], out result))
            {
                return result;
            }

            return defaultDateTime;
        }

        public int? GetIntNavParam(string name, int? defaultIdx = null)
        {
            if(_launchParams == null)
            {
                return defaultIdx;
            }

            if(_launchParams.ContainsKey(name) == false)
            {
                return defaultIdx;
            }

            int result;
            // Non-numeric or out-of-range text falls back to defaultIdx instead of throwing.
            if(int.TryParse(_launchParams[name], out result))
            {
                return result;
            }

            return defaultIdx;
        }

        public T GetPayload<T>() where T : class
        {
            if(_payload == null)
            {
                return null;
            }

            // Deserializes the JSON as T whatever the PayloadType is, so the caller must ask for
            // the type that was sent.
            return JsonConvert.DeserializeObject<T>(_payload.JSON);
        }

        /// <summary>
        /// Plain flag read at navigation time; nothing here resets it afterwards, so it applies to
        /// every later navigation from this view model.
        /// </summary>
        public bool DropThisFromBackStack
        {
            get
            {
                return _dropThisFromBackStack;
            }
            set
            {
                _dropThisFromBackStack = value;
            }
        }

        public bool ClearBackStack
        {
            get
            {
                return _clearBackStack;
            }
            set
            {
                _clearBackStack = value;
            }
        }
        #endregion

        #region Navigation
        public void GoHome()
        {
            // Sets ClearBackStack before navigating, so the home screen is shown with
            // ACTION=DROPALL, and the flag stays set on this instance.
            ClearBackStack = true;
            ShowViewModel(ZenleLin.Core.AppServices.Services.AppInfo.GetHomeViewModelType());
        }
        #endregion 

        #region Validations
        public bool ValidateEmail(string emailAddress)
        {
            // Requires alphanumeric runs joined by single separators on each side of the @, then a
            // final dot and a 2 to 6 character alphanumeric label; "a..b" fails because every
            // separator must be followed by a letter or digit.
            Regex rx = new Regex(@"^([a-zA-Z0-9](?:[\.\-\+_]?[a-zA-Z0-9])*)\@([a-zA-Z0-9](?:[\.\-_]?[a-zA-Z0-9])*)\.([a-zA-Z0-9]{2,6})$");

            Match match = rx.Match(emailAddress);
            return match.Success;
        }
        #endregion

        #region Error Handling
        /// <summary>
        /// As async void, this returns to the caller at its first await, so callers continue before
        /// the popup or Close happen.
        /// </summary>
        public async void HandleDataError(string area, string details, Exception ex, bool shouldClose = true)
        {
            // Logs first, then stores the error through ISystemDataServices, then shows the popup,
            // and only after the user has seen it closes the screen if asked.
            ZenleLin.Core.DeviceServices.Services.Usage.LogException(string.Format("Data Error in {0}.  Details: {1}", area, details), ex);

            ISystemDataServices ss = Mvx.Resolve<ISystemDataServices>();
            await ss.AddDataErrorAsync(area, details, ex);

            //since we can't really do anything productive on the screen anymore
            //show them an error message that they'll interpret as a crash, so it gets escalated
            await Popups.ShowPopupAsync(string.Format("There was a problem in {0}.\r\n\r\nDiagnostics information has been logged.\r\n\r\nPlease contact technical support.", area));

            if(shouldClose)
            {
                Close(this);
            }
        }
        #endregion


        #region Menu
        public event EventHandler<bool> HideMenuEvent;
        public void HideMenu(bool animated = false)
        {
            if(HideMenuEvent != null)
            {
                // The animated flag is passed through as the event argument for the view to use.
                HideMenuEvent(this, animated);
            }
        }
        #endregion

        public void InvokeCommandByName(string commandName)
        {
            // Looks up the property by exact name among the runtime type's properties, including
            // inherited ones, and takes the first match.
            System.Reflection.PropertyInfo prop = GetType().GetRuntimeProperties().Where(prop1 => prop1.Name == commandName).FirstOrDefault();

            if (prop == null)
                throw new Exception("Could not find property: " + commandName + " on " + GetType().FullName);

            // Executes with no parameter; for example "SyncNowCommand" builds a fresh command and
            // so runs SyncNow.
            IMvxCommand cmd = prop.GetValue(this) as IMvxCommand;
            cmd.Execute();
        }

        /// <summary>
        /// Carries the navigation argument as JSON; PayloadType tells Init whether to unpack it
        /// into launch parameters or leave it for GetPayload.
        /// </summary>
        public class ViewModelTransferObject
        {
            public enum PayloadTypes
            {
                Dictionary,
                Object
            }
            public ViewModelTransferObject()
            {}
            public string JSON { get; set; }
            public PayloadTypes PayloadType { get; set; }
        }

        public class GuidLaunchArg : ILaunchArg
        {
            /// <summary>
            /// The private constructor forces use of Create, and the key and value are set there
            /// and cannot change later.
            /// </summary>
            private GuidLaunchArg()
            {
                
            }
            public static GuidLaunchArg Create(string keyName, Guid value)
            {
                // Keeps the boxed Guid, which ShowViewModel turns into text with ToString for
                // GetGuidNavParam to parse back.
                return new GuidLaunchArg()
                {
                    Key = keyName,
                    Value = value
                };
            }
            public string Key { get; private set; }

            public object Value { get; private set; }
        }

        public class IntLaunchArg : ILaunchArg
        {
            private IntLaunchArg()
            {
            }
            public static IntLaunchArg Create(string keyName, int value)
            {
                // The boxed int becomes text via ToString for GetIntNavParam to parse back.
                return new IntLaunchArg()
                {
                    Key = keyName,
                    Value = value
                };
            }
            public string Key { get; private set; }

            public object Value { get; private set; }
        }

        public class StrLaunchArg : ILaunchArg
        {
            private StrLaunchArg()
            {
            }
            public static StrLaunchArg Create(string keyName, string value)
            {
                // Stores the string as is, and GetStringNavParam returns it unchanged.
                return new StrLaunchArg()
                {
                    Key = keyName,
                    Value = value
                };
            }
            public string Key { get; private set; }

            public object Value { get; private set; }
        }

        public class DateLaunchArg : ILaunchArg
        {
            private DateLaunchArg()
            {
            }
            public static DateLaunchArg Create(string keyName, DateTime value)
            {
                // Converted to text here with the current culture, matching what
                // GetDateTimeNavParam parses.
                return new DateLaunchArg()
                {
                    Key = keyName,
                    Value = value.ToString()
                };
            }
            public string Key { get; private set; }

            public object Value { get; private set; }
        }

        public class BoolLaunchArg : ILaunchArg
        {
            private BoolLaunchArg()
            {
            }
            public static BoolLaunchArg Create(string keyName, bool value)
            {
                return new BoolLaunchArg()
                {
                    Key = keyName,
                    Value = value.ToString().ToLower()
                };
            }
            public string Key { get; private set; }

            public object Value { get; private set; }
        }

        /// <summary>
        /// The contract read by ShowViewModel&lt;V&gt;(params ILaunchArg[]), which uses each Key as
        /// a dictionary key and Value.ToString() as its text.
        /// </summary>
        public interface ILaunchArg
        {
            string Key { get; }
            
            object Value { get; }
        }
    }
}
