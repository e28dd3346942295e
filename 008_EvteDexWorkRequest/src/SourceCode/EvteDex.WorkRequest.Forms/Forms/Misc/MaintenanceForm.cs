/*
 * Supplies the side menu, and the command bindings for it, to the maintenance screens built on
 * this form. GetMenu creates five sections (current site, work, utilities, settings and current
 * user) and keeps each tappable item in a field. CreateBindings then ties those fields to
 * MaintenanceViewModel commands. Because the fields are assigned only in GetMenu, it must run
 * before CreateBindings, or the bindings receive null items. The Home item is the exception: it
 * gets its command directly in GetMenu, through a view model instance that the constructor
 * creates.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Models;
using MvvmCross.Platform.Core;
using System;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels;

namespace EvteDex.WorkRequest.Forms
{
    /// <summary>
    /// Defines the <see cref="MaintenanceForm" />
    /// </summary>
    public abstract class MaintenanceForm : QuaralinForm<MaintenanceViewModel>
    {
        /// <summary>
        /// The _changeSitesMenu
        /// </summary>
        private IQuaralinMenuItem _changeSitesMenu;

        /// <summary>
        /// The _unassignedWorkList
        /// </summary>
        private IQuaralinMenuItem _unassignedWorkList;

        /// <summary>
        /// The _addWorkMenu
        /// </summary>
        private IQuaralinMenuItem _addWorkMenu;

        /// <summary>
        /// The _myWorkMenu
        /// </summary>
        private IQuaralinMenuItem _myWorkMenu;

        /// <summary>
        /// The _allWorkMenu
        /// </summary>
        private IQuaralinMenuItem _allWorkMenu;

        /// <summary>
        /// The _addUnscheduleWorkMenu
        /// </summary>
        private IQuaralinMenuItem _addUnscheduleWorkMenu;
        private IQuaralinMenuItem _languageExceptionReportMenu;
        /// <summary>
        /// The _syncMenu
        /// </summary>
        private IQuaralinMenuItem _syncMenu;

        /// <summary>
        /// The _helpMenu
        /// </summary>
        private IQuaralinMenuItem _helpMenu;

        /// <summary>
        /// The _logoutMenu
        /// </summary>
        private IQuaralinMenuItem _logoutMenu;

        /// <summary>
        /// The _languageMenu
        /// </summary>
        private IQuaralinMenuItem _languageMenu;

        /// <summary>
        /// The _vm
        /// </summary>
        private readonly MaintenanceViewModel _vm;

        /// <summary>
        /// Initializes a new instance of the <see cref="MaintenanceForm"/> class.
        /// </summary>
        public MaintenanceForm()
        {
            // _vm is read only by the Home item's command in GetMenu. CreateBindings does not
            // reference it.
            _vm = new MaintenanceViewModel();
        }

        /// <summary>
        /// The GetMenu
        /// </summary>
        /// <returns>The <see cref="IQuaralinMenu"/></returns>
        public override IQuaralinMenu GetMenu()
        {
            var menu = ElementFactory.CreateMenu();

            // The site id, and the user name further down, are read from AppContext.Current when
            // the menu is built. The headers therefore show the values of that moment, and nothing
            // here refreshes them if they change later.
            var section = menu.CreateMenuSection($"{LanguageResources.LeftMenuSite}: {AppContext.Current.SiteId}");
            _changeSitesMenu = section.CreateMenuItem(LanguageResources.LeftMenuSwitchSites);

            var workSection = menu.CreateMenuSection(LanguageResources.LeftMenuWork);
            _allWorkMenu = workSection.CreateMenuItem(LanguageResources.LeftMenuAllWork);
            _addWorkMenu = workSection.CreateMenuItem(LanguageResources.LeftMenuAddWorkRequest);
            _myWorkMenu = workSection.CreateMenuItem(LanguageResources.LeftMenuMyWork);
            _addUnscheduleWorkMenu = workSection.CreateMenuItem(LanguageResources.LeftMenuAddUnscheduledWork);
            _unassignedWorkList = workSection.CreateMenuItem(LanguageResources.LeftMenuUnassignedWorkOrder);
            // Home is not kept in a field, so CreateBindings cannot reach it. Its MvxCommand is
            // assigned here instead and calls ShowViewModel with HomeViewModel's type on each tap.
            workSection.CreateMenuItem(LanguageResources.LeftMenuHome).TapCommand = new MvvmCross.Core.ViewModels.MvxCommand(() => _vm.ShowViewModel(typeof(HomeViewModel)));

            var utilitySection = menu.CreateMenuSection(LanguageResources.LeftMenuUtilities);
            _syncMenu = utilitySection.CreateMenuItem(LanguageResources.LeftMenuSyncDashboard);

            var settingSection = menu.CreateMenuSection(LanguageResources.LeftMenuSettings);
            _helpMenu = settingSection.CreateMenuItem(LanguageResources.LeftMenuAbout);
            _languageMenu = settingSection.CreateMenuItem(LanguageResources.TranslationsMenuChangeLanguage);
            _languageExceptionReportMenu = settingSection.CreateMenuItem(LanguageResources.TranslationsMenuExceptions);

            var userSection = menu.CreateMenuSection($"{LanguageResources.LeftMenuUser}: {AppContext.Current.User.UserName}");
            _logoutMenu = userSection.CreateMenuItem(LanguageResources.LeftMenuLogout);

            return menu;
        }

        /// <summary>
        /// The CreateBindings
        /// </summary>
        public override void CreateBindings()
        {
            // Each line links one menu item's TapCommand to a MaintenanceViewModel command and
            // completes the binding with Apply. All eleven field items get a binding here. Home
            // does not need one because it already has its command.
            CreateBinding(_helpMenu).For(c => c.TapCommand).To(vm => vm.ShowHelpCommand).Apply();
            CreateBinding(_syncMenu).For(c => c.TapCommand).To(vm => vm.ShowSyncDashboardCommand).Apply();
            CreateBinding(_myWorkMenu).For(c => c.TapCommand).To(vm => vm.ShowMyWorkCommand).Apply();
            CreateBinding(_logoutMenu).For(c => c.TapCommand).To(vm => vm.LogoutCommand).Apply();
            CreateBinding(_changeSitesMenu).For(c => c.TapCommand).To(vm => vm.ChangeSitesCommand).Apply();
            CreateBinding(_myWorkMenu).For(c => c.TapCommand).To(vm => vm.MyWorkOrderListCommand).Apply();
            CreateBinding(_allWorkMenu).For(c => c.TapCommand).To(vm => vm.ServerWorkOrderListCommand).Apply();
            CreateBinding(_addWorkMenu).For(c => c.TapCommand).To(vm => vm.AddWorkCommand).Apply();
            CreateBinding(_addUnscheduleWorkMenu).For(c => c.TapCommand).To(vm => vm.AddUnscheduledWorkCommand).Apply();
            CreateBinding(_unassignedWorkList).For(c => c.TapCommand).To(vm => vm.UnassignedWorkOrderCommand).Apply();
            CreateBinding(_languageMenu).For(c => c.TapCommand).To(vm => vm.ShowLanguageCommand).Apply();
            CreateBinding(_languageExceptionReportMenu).For(c => c.TapCommand).To(vm => vm.ExceptionReportCommand).Apply();
        }
    }
}
