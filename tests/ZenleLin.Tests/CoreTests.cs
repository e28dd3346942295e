/*
 * Tests start-up routing, the EULA, the activation and login forms, navigation parameters and
 * AsyncSemaphore with no server. Fake, a DispatchProxy, replaces each interface: it records every
 * call, keeps property sets and event subscriptions, and returns answers registered by method
 * name, wrapped to fit the method's return type. The constructor registers these fakes as Mvx
 * singletons; the element factory fake keeps each created element under its caption, so TypeInto
 * can set Value and raise ValueChanged as a form would see typing. Storage and sync history are
 * in-memory collections that tests fill before loading a view model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using Xunit;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Forms;
using ZenleLin.Core.Resources;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.ViewModels.PrintQueue;
using ZenleLin.Models;
using ZenleLin.Models.Common;
using ZenleLin.Models.Sync;
using AppContext = ZenleLin.Core.Models.AppContext;

namespace ZenleLin.Tests
{
    /// <summary>
    /// Start and account jobs of 001 through its view models, forms and bindings, with the
    /// device services (storage, popups, element factory, database, navigation) as test doubles.
    /// </summary>
    [Collection("Mvx")]
    public class CoreTests
    {
        #region Test doubles

        /// <summary>
        /// Empty view models that the IAppInfo fake returns as the home and sync screens, so
        /// routing tests can compare types.
        /// </summary>
        public class HomeViewModel : QuaralinViewModel { }

        public class SyncViewModel : QuaralinViewModel { }

        /// <summary>
        /// An interface double: records calls, keeps property values and event handlers, answers by method name.
        /// </summary>
        public class Fake : DispatchProxy
        {
            /// <summary>
            /// Every call in order with its argument array; Call(name) returns the arguments of the
            /// latest call of that name.
            /// </summary>
            public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();
            /// <summary>
            /// Property values and combined event handlers, keyed by member name without the get_,
            /// set_ or add_ prefix.
            /// </summary>
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public readonly Dictionary<string, Func<MethodInfo, object[], object>> Answers = new Dictionary<string, Func<MethodInfo, object[], object>>();

            /// <summary>
            /// DispatchProxy.Create builds a T that is also a Fake; the out parameter hands back
            /// the Fake side for setting answers and reading calls.
            /// </summary>
            public static T Of<T>(out Fake fake) where T : class
            {
                var proxy = Create<T, Fake>();
                fake = (Fake)(object)proxy;
                return proxy;
            }

            public object[] Call(string name)
            {
                // Throws when no call of that name was recorded.
                return Calls.Last(c => c.Key == name).Value;
            }

            /// <summary>
            /// Invokes the handlers with the fake as sender; throws when nothing subscribed to that
            /// event.
            /// </summary>
            public void Raise(string eventName)
            {
                ((Delegate)Values[eventName]).DynamicInvoke(this, EventArgs.Empty);
            }

            /// <summary>
            /// Checks in order: a registered answer, then a setter, then an event add, then a
            /// getter's stored value, so an answer overrides stored properties. Any other method
            /// looks up the empty key and gets the empty value from Wrap.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                var name = method.Name;
                Calls.Add(new KeyValuePair<string, object[]>(name, args));
                Func<MethodInfo, object[], object> answer;
                object value;
                if (Answers.TryGetValue(name, out answer))
                {
                    return Wrap(method.ReturnType, answer(method, args));
                }
                if (name.StartsWith("set_"))
                {
                    Values[name.Substring(4)] = args[0];
                    return null;
                }
                if (name.StartsWith("add_"))
                {
                    Values.TryGetValue(name.Substring(4), out value);
                    // Delegate.Combine with a null first argument returns the new handler, so the
                    // first subscription needs no special case.
                    Values[name.Substring(4)] = Delegate.Combine((Delegate)value, (Delegate)args[0]);
                    return null;
                }
                Values.TryGetValue(name.StartsWith("get_") ? name.Substring(4) : "", out value);
                return Wrap(method.ReturnType, value);
            }

            private static object Wrap(Type type, object value)
            {
                // An answer that already returns a fitting Task is passed through, as the pending
                // writes in AccountTests' reset test are.
                if (typeof(Task).IsAssignableFrom(type) && type.IsInstanceOfType(value))
                {
                    return value;
                }
                // Any other answer to a plain Task method is dropped; a SerializeAsync answer that
                // returns the stored string, for example, becomes Task.CompletedTask.
                if (type == typeof(Task))
                {
                    return Task.CompletedTask;
                }
                // T is known only at run time, so Task.FromResult is called through reflection; a
                // null answer becomes T's empty value.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
                {
                    var result = type.GetGenericArguments()[0];
                    return typeof(Task).GetMethod("FromResult").MakeGenericMethod(result).Invoke(null, new[] { value ?? Empty(result) });
                }
                // void methods get null; any other null becomes the type's empty value.
                return type == typeof(void) ? null : value ?? Empty(type);
            }

            /// <summary>
            /// Value types get their default, such as 0 or false; types that are IEnumerable but
            /// not string and have a parameterless constructor, such as List&lt;T&gt;, get a new
            /// empty instance; all others get null.
            /// </summary>
            private static object Empty(Type type)
            {
                if (type.IsValueType)
                {
                    return Activator.CreateInstance(type);
                }
                var isList = typeof(IEnumerable).IsAssignableFrom(type) && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null;
                return isList ? Activator.CreateInstance(type) : null;
            }
        }

        #endregion

        #region Setup

        /// <summary>
        /// Storage backing: key to JSON text, filled by SaveState or by the code under test.
        /// </summary>
        private readonly Dictionary<string, string> _stored = new Dictionary<string, string>();
        /// <summary>
        /// Elements by caption; a later element with the same caption replaces the earlier one, and
        /// all sections share "section" and all roots "root".
        /// </summary>
        private readonly Dictionary<string, Fake> _elements = new Dictionary<string, Fake>();
        /// <summary>
        /// Rows returned for every SyncHistory query; a test adds a Success row to count as synced.
        /// </summary>
        private readonly List<SyncHistory> _syncHistory = new List<SyncHistory>();
        private readonly Fake _appInfo;
        private readonly Fake _popups;
        private readonly Fake _dispatcher;

        public CoreTests()
        {
            Fake storage, factory, database;
            Mvx.RegisterSingleton<IStorage>(Fake.Of<IStorage>(out storage));
            storage.Answers["SerializeAsync"] = (m, a) => _stored[(string)a[0]] = JsonConvert.SerializeObject(a[1]);
            storage.Answers["DeserializeAsync"] = (m, a) => _stored.ContainsKey((string)a[0])
                ? JsonConvert.DeserializeObject(_stored[(string)a[0]], m.ReturnType.GetGenericArguments()[0]) : null;

            Mvx.RegisterSingleton<IAppInfo>(Fake.Of<IAppInfo>(out _appInfo));
            _appInfo.Answers["GetAppName"] = (m, a) => "Work Request";
            _appInfo.Answers["GetVersion"] = (m, a) => new Version(3, 0, 9);
            _appInfo.Answers["GetHomeViewModelType"] = (m, a) => typeof(HomeViewModel);
            _appInfo.Answers["GetSyncViewModelType"] = (m, a) => typeof(SyncViewModel);

            Mvx.RegisterSingleton<IDBAsyncConnection>(Fake.Of<IDBAsyncConnection>(out database));
            // Only List<SyncHistory> queries are answered; others return an empty list, which Wrap
            // makes for list types.
            database.Answers["QueryAsync"] = (m, a) => m.ReturnType == typeof(Task<List<SyncHistory>>) ? _syncHistory.ToList() : null;

            Mvx.RegisterSingleton<IElementFactory>(Fake.Of<IElementFactory>(out factory));
            // The first argument is the caption, which becomes the element's key.
            factory.Answers["CreateEntryElement"] = (m, a) => Element<IQuaralinEntryElement>((string)a[0]);
            factory.Answers["CreateButtonElement"] = (m, a) => Element<IQuaralinButtonElement>((string)a[0]);
            factory.Answers["CreateSection"] = (m, a) => Element<IQuaralinSection>("section");
            factory.Answers["CreateRootElement"] = (m, a) => Element<IQuaralinRootElement>("root");

            Mvx.RegisterSingleton<IPopupDialog>(Fake.Of<IPopupDialog>(out _popups));
            Mvx.RegisterSingleton<IMvxViewDispatcher>(Fake.Of<IMvxViewDispatcher>(out _dispatcher));
            // Registered with its Fake discarded, since no test here reads device info.
            Mvx.RegisterSingleton<IDeviceInfo>(Fake.Of<IDeviceInfo>(out _));
            Mvx.RegisterSingleton<IUsage>(new NoUsage());
            Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
        }

        private T Element<T>(string caption) where T : class
        {
            Fake fake;
            var element = Fake.Of<T>(out fake);
            _elements[caption] = fake;
            return element;
        }

        /// <summary>
        /// A context in the given state with a new device id, for InitAsync or the splash to read.
        /// </summary>
        private void SaveState(AppContext.AppStates state)
        {
            _stored["APP_CONTEXT"] = JsonConvert.SerializeObject(new AppContext { State = state, DeviceId = Guid.NewGuid() });
        }

        private MvxViewModelRequest LastRequest
        {
            get { return (MvxViewModelRequest)_dispatcher.Call("ShowViewModel")[0]; }
        }

        private static T Load<T>(MvxViewModelRequest request = null) where T : IMvxViewModel
        {
            return (T)new MvxViewModelLoader().LoadViewModel(request ?? new MvxViewModelRequest { ViewModelType = typeof(T) });
        }

        /// <summary>
        /// The user types into an entry element.
        /// </summary>
        private void TypeInto(string caption, string text)
        {
            // Value is set before the event is raised, so handlers reading Value see the typed
            // text.
            _elements[caption].Values["Value"] = text;
            _elements[caption].Raise("ValueChanged");
        }

        #endregion

        #region Tests

        /// <summary>
        /// Each saved state routes to one screen; SiteSelected goes home only when the sync history
        /// holds a Success row, otherwise to initial sync.
        /// </summary>
        [Theory]
        [InlineData(AppContext.AppStates.New, true, typeof(EULAViewModel), null)]
        [InlineData(AppContext.AppStates.AcceptedEULA, true, typeof(ActivationViewModel), null)]
        [InlineData(AppContext.AppStates.Activated, true, typeof(LoginViewModel), null)]
        [InlineData(AppContext.AppStates.Authorized, true, typeof(SiteSelectionViewModel), null)]
        [InlineData(AppContext.AppStates.SiteSelected, true, typeof(HomeViewModel), null)]
        [InlineData(AppContext.AppStates.SiteSelected, false, typeof(SyncViewModel), "initialsync")]
        public async Task SplashRoutesBySavedState(AppContext.AppStates state, bool synced, Type expected, string mode)
        {
            SaveState(state);
            _appInfo.Answers["get_RequiresDatabase"] = (m, a) => true;
            if (synced)
            {
                _syncHistory.Add(new SyncHistory { snc_c_status = "Success" });
            }

            var splash = Load<SplashViewModel>();
            splash.DidAppear();
            // Yields once so the routing DidAppear starts can run before the asserts.
            await Task.Yield();

            Assert.Equal("Work Request", splash.AppName);
            Assert.Equal(expected, LastRequest.ViewModelType);
            string sentMode;
            // TryGetValue leaves sentMode null when no mode was sent, matching the rows that
            // expect null.
            LastRequest.ParameterValues.TryGetValue("mode", out sentMode);
            Assert.Equal(mode, sentMode);
        }

        [Fact]
        public async Task EulaAcceptSavesTheStateAndOpensActivation()
        {
            await AppContext.InitAsync();
            var eula = Load<EULAViewModel>();

            eula.AcceptCommand.Execute();

            Assert.Equal(typeof(ActivationViewModel), LastRequest.ViewModelType);
            // The activation screen is opened with ACTION set to DROPCURRENT.
            Assert.Equal("DROPCURRENT", LastRequest.ParameterValues["ACTION"]);
            // Reloading from storage proves the new state was saved.
            await AppContext.InitAsync();
            Assert.Equal(AppContext.AppStates.AcceptedEULA, AppContext.Current.State);
        }

        [Fact]
        public async Task ActivationWithAnEmptyFieldShowsItsMessageAndCallsNoServer()
        {
            SaveState(AppContext.AppStates.AcceptedEULA);
            await AppContext.InitAsync();
            var activation = Load<ActivationViewModel>();
            // Here DataContext is set before CreateForm, while LoginFieldsAreBoundBothWays sets it
            // after CreateBindings; both orders bind.
            var form = new ActivationForm();
            form.BindingContext.DataContext = activation;
            form.CreateForm();
            form.CreateBindings();

            TypeInto(LanguageResources.Activation_URL, "http://127.0.0.1:5000");
            TypeInto(LanguageResources.Activation_CustomerId, "CUST1");
            TypeInto(LanguageResources.Activation_SiteId, "SITE1");
            ((IMvxCommand)_elements[LanguageResources.Activation_Verify_Btn].Values["TapCommand"]).Execute();

            // The PIN was never typed, so there is exactly one error, the missing code; the typed
            // site reached the model and the context holds no address or customer yet.
            var errors = (List<ValidationError>)_popups.Call("ShowValidationErrors")[0];
            Assert.Equal(new[] { LanguageResources.Activation_Code_Missing }, errors.Select(e => e.ErrorMessage));
            Assert.Equal("SITE1", activation.ActivationModel.SiteID);
            Assert.Null(AppContext.Current.BaseWebURI);
            Assert.Null(AppContext.Current.CustomerId);
            Assert.DoesNotContain(_dispatcher.Calls, c => c.Key == "ShowViewModel");
        }

        [Fact]
        public async Task LaunchParametersArriveInTheNextViewModel()
        {
            // Splash -> site selection with SITE_SWITCHER (a launch argument)
            SaveState(AppContext.AppStates.Authorized);
            Load<SplashViewModel>().DidAppear();
            await Task.Yield();
            var sites = Load<SiteSelectionViewModel>(LastRequest);
            // GetBoolNavParam returns a nullable; Value throws when the parameter did not arrive.
            Assert.True(sites.GetBoolNavParam(SiteSelectionViewModel.SITE_SWITCHER).Value);
            Assert.False(sites.IsBackButtonVisible);

            // asked to show its back button, it keeps the screens behind it
            new HomeViewModel().ShowViewModel<SiteSelectionViewModel>(QuaralinViewModel.BoolLaunchArg.Create(SiteSelectionViewModel.SHOW_BACK_BUTTON, true));
            var backable = Load<SiteSelectionViewModel>(LastRequest);
            Assert.True(backable.IsBackButtonVisible);
            Assert.False(backable.ClearBackStack);

            // Print queue -> print item with the queue entry (a parameter object)
            var entry = new PrintQueue { prq_u_row_id = Guid.NewGuid(), prq_c_description = "Work order 12", prq_c_document_url = "http://127.0.0.1/doc.pdf" };
            // The entry travels through the request and comes back with the same id and URL.
            Load<PrintQueueViewModel>().ShowPrintQueueItemCommand.Execute(entry);
            var item = Load<PrintItemViewModel>(LastRequest);
            Assert.Equal(entry.prq_u_row_id, item.QueueItem.prq_u_row_id);
            Assert.Equal(entry.prq_c_document_url, item.QueueItem.prq_c_document_url);
        }

        [Fact]
        public async Task LoginFieldsAreBoundBothWays()
        {
            SaveState(AppContext.AppStates.Activated);
            await AppContext.InitAsync();
            var login = Load<LoginViewModel>();
            var form = new LoginForm();
            form.CreateForm();
            form.CreateBindings();
            form.BindingContext.DataContext = login;

            // the element to the view model
            TypeInto(LanguageResources.Login_UserID, "jdoe");
            Assert.Equal("jdoe", login.AuthorizationModel.UserId);

            // the view model to the element
            login.AuthorizationModel.UserId = "asmith";
            // Raising the change for AuthorizationModel pushes the new user id into the element.
            login.RaisePropertyChanged(() => login.AuthorizationModel);
            Assert.Equal("asmith", _elements[LanguageResources.Login_UserID].Values["Value"]);

            // the bound button reads what was typed: the password is missing
            ((IMvxCommand)_elements[LanguageResources.Login_Login_Btn].Values["TapCommand"]).Execute();
            var errors = (List<ValidationError>)_popups.Call("ShowValidationErrors")[0];
            Assert.Equal(new[] { LanguageResources.Login_PasswordMissing }, errors.Select(e => e.ErrorMessage));
        }

        [Fact]
        public void AnAsyncSemaphoreKeepsAReleaseGivenBeforeTheWait()
        {
            var semaphore = new ZenleLin.Core.Utils.AsyncSemaphore();
            // A release before any wait is kept: the first WaitAsync completes at once and uses it
            // up, and the second has to wait.
            semaphore.Release();
            Assert.True(semaphore.WaitAsync().IsCompleted);
            Assert.False(semaphore.WaitAsync().IsCompleted);
        }

        #endregion
    }
}
