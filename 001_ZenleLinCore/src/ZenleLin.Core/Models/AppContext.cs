using System;
using Newtonsoft.Json;
using System.Threading.Tasks;
using ZenleLin.Core.Services;
using static ZenleLin.Core.DeviceServices.Services;
using MvvmCross.Platform.Platform;

namespace ZenleLin.Core.Models
{
    /// <summary>
    /// Context for the Application, monintoring the current user, deivce id, etc.
    /// </summary>
    [JsonObjectAttribute(MemberSerialization.OptOut)]
    public class AppContext
    {
        #region CONSTANTS 

        private const string STR_APP_CONTEXT_KEY    = "APP_CONTEXT";            // Storage key for App preferences
        private const string STR_APP_CONTEXT_USER_KEY       = "APP_CONTEXT_USER";       // Storage key for App user

        #endregion
        #region ENUMS

        /// <summary>
        /// Device activation states.
        /// </summary>
        public enum AppStates
        {
            Uninitialized = 0,
            New,
            AcceptedEULA,
            Activated,
            Authorized,
            SiteSelected,
            Normal,
            AppNav
        }

        #endregion
        #region MEMBERS

        AppStates _state;
        bool _syncInProgress;

        static AppContext _appContext;

        #endregion
        #region CONSTRUCTOR

        /// <summary>
        /// Constructor.
        /// </summary>
        public AppContext()
        {
            
        }
        #endregion
        #region PROPERTIES

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public AppStates State {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the base web URI.
        /// </summary>
        public Uri BaseWebURI { get; set; }

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <value>The user.</value>
        [JsonIgnore]
        public QuaralinUserModel User { get; private set; }

        /// <summary>
        /// Gets or sets the activation guid.
        /// </summary>
        /// <value>The activation guid.</value>
        public Guid ActivationGuid { get; set; }


        /// <summary>
        /// Gets or sets the activation date.
        /// </summary>
        /// <value>The activation date.</value>
        public DateTime? ActivationDate { get; set; }

        /// <summary>
        /// Gets or sets the app mode.
        /// </summary>
        /// <value>The app mode.</value>
        public string AppMode { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        /// <value>The device id.</value>
        public Guid DeviceId { get; set; }


        /// <summary>
        /// Gets or sets the hhm_u_row_id.
        /// </summary>
        /// <value>The hhm_u_row_id.</value>
        public Guid hhm_u_row_id { get; set; }

        /// <summary>
        /// Gets or sets the active site id.
        /// </summary>
        /// <value>The site id.</value>
        public string SiteId { get; set; }


        /// <summary>
        /// Gets or sets the active customer id.
        /// </summary>
        /// <value>The customer id.</value>
        public string CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the sim_u_row_id
        /// </summary>
        /// <value>The sim_u_row_id.</value>
        public Guid sim_u_row_id { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether this instance is sync inprogress.
        /// </summary>
        /// <value><c>true</c> if this instance is sync inprogress; otherwise, <c>false</c>.</value>
        [JsonIgnore]
        public bool SyncInprogress
        {
            get { return _syncInProgress; }
            set { _syncInProgress = value; }
        }

        /// <summary>
        /// Gets or sets the server environment the local database belongs to.
        /// </summary>
        public string Environment { get; set; }

        /// <summary>
        /// Gets or sets the version of the data in the local database.
        /// </summary>
        public double LocalDataVersion { get; set; }

       

        /// <summary>
        /// Gets a value indicating whether this instance is authorized.
        /// </summary>
        /// <value><c>true</c> if this instance is authorized; otherwise, <c>false</c>.</value>
        [JsonIgnore]
        public bool IsAuthorized{
            get { 
                return State == AppStates.Authorized || State == AppStates.SiteSelected; 	
            }
        }

        /// <summary>
        /// Gets the auth header.
        /// </summary>
        [JsonIgnore]
        public AuthorizationModel.Request AuthHeader
        {
            get
            {
                return new AuthorizationModel.Request() {
                    UserId = this.User.UserName,
                    ActivationGuid = Current.ActivationGuid,
                    Password = User.Password,
                    DeviceId = Current.DeviceId,
                    IPAddress = DeviceInfo.GetIPAddress(),
                    Mode = Current.AppMode,
                };
            }
        }
        #endregion
        #region METHODS

        /// <summary>
        /// Logouts the user.
        /// </summary>
        /// <returns>The user.</returns>
        public async Task LogoutUser()
        {
            await Authorization.LogOut();

            User.Clear();

            State = AppStates.Activated;

            await this.SaveAsync();
            
        }


        /// <summary>
        /// Deactivate this instance.
        /// </summary>
        public async Task<ResponseObject> Deactivate()
        {
            ResponseObject response = await Activation.Deactivate();

            if (response.bAuthorized == true.ToString())
            {
                await this.Clear();
            }

            return response;
        }

        /// <summary>
        /// Clear this instance.
        /// </summary>
        /// <returns>The async.</returns>
        public async Task Clear()
        {

            await LogoutUser();

            ActivationGuid = Guid.Empty;

            State = AppStates.AcceptedEULA;

            ActivationDate = null;

            hhm_u_row_id = Guid.Empty;

            sim_u_row_id = Guid.Empty;

            await SaveAsync();

        }

        #endregion
        #region STATIC 

        /// <summary>
        /// Gets the app context instance.
        /// </summary>
        public static AppContext Current
        {
            get
            {
                if (_appContext == null)
                {
                    throw new Exception("Must call static method AppContext.InitAsync() prior to using AppContext instance.");
                }

                return _appContext;
            }
        }

        /// <summary>
        /// Save this instance, default to not awaiting to keep the call simple.
        /// </summary>
        public async void Save()
        {
            await Storage.SerializeAsync(STR_APP_CONTEXT_KEY, this);
            await Storage.SerializeAsync(STR_APP_CONTEXT_USER_KEY, this.User);
        }

        /// <summary>
        /// Save this instance and await it.
        /// </summary>
        /// <returns>The async.</returns>
        public async Task SaveAsync()
        {
            await Storage.SerializeAsync(STR_APP_CONTEXT_KEY, this);
            await Storage.SerializeAsync(STR_APP_CONTEXT_USER_KEY, this.User);
        }


        /// <summary>
        /// Inits the application context asynchronously.
        /// </summary>
        /// <returns>The async.</returns>
        public static async Task InitAsync()
        {
            MvxTrace.Trace("Init App Context...");

            _appContext = await Storage.DeserializeAsync<AppContext>(STR_APP_CONTEXT_KEY);

            if (_appContext == null)
            {
                MvxTrace.Trace("App Context Is Null, so Create.");

                _appContext = new AppContext()
                {
                    State = AppStates.New,
                    DeviceId = Guid.NewGuid(),
                    User = new QuaralinUserModel()
                };

                _appContext.Save();

            }
            else
            {
                MvxTrace.Trace("Restored App Context.");

                _appContext.User = await Storage.DeserializeAsync<QuaralinUserModel>(STR_APP_CONTEXT_USER_KEY);

                if (_appContext.User == null)
                {
                    _appContext.User = new QuaralinUserModel();
                }
            }
        }

        #endregion
        #region LANGUAGE

        /// <summary>
        /// The language code.
        /// </summary>
        string _languageCode = "ENG";

        /// <summary>
        /// Gets or sets the language code.
        /// </summary>
        public string LanguageCode
        {
            get { return _languageCode; }
            set { _languageCode = value.ToUpper(); }
        }

        #endregion
    }
}
