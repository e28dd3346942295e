/*
 * Builds the launcher home screen for the work-request app. GetMenu turns the module list from the
 * shared app menu into sections and items, and each item's tap goes to the HomeViewModel that is
 * read from the binding context. CreateBindings connects the launcher panel and the sync status
 * panel to that same view model, and SetOptions switches those panels on.
 */
using System.Linq;
using ZenleLin.Core.AppServices;
using static ZenleLin.Core.AppServices.Services;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Models;
using ZenleLin.Models.Common;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using EvteDex.WorkRequest.ViewModels;

namespace EvteDex.WorkRequest.Forms
{
    public class HomeForm : QuaralinForm
    {
        /// <summary>
        /// The cast is done again on every access, so the tap handlers below read the current
        /// DataContext when tapped, not when the menu is built.
        /// </summary>
        private HomeViewModel _vm => (HomeViewModel)BindingContext.DataContext;

        public HomeForm()
        {
        }

        public override IQuaralinMenu GetMenu()
        {
            var mainMenu = ElementFactory.CreateMenu();

            var master = ZenleLin.Core.AppServices.AppMenu.Instance.Master;
            if (master != null && master.Modules != null)
            {
                // Modules are sorted by group sort order before grouping, and GroupBy keeps the
                // order in which groups first appear. For example, modules in groups A(2), B(1),
                // A(3) sort to B1, A2, A3, giving sections B then A, each taking its name and
                // order from its first module.
                var grps = master.Modules
                                 .OrderBy(mod => mod.mad_i_menu_group_sort_order)
                                 .GroupBy(mod => mod.mad_c_menu_group_name, mod => mod,
                                          (grp, mods) => new {grp, mod = mods.First()}) 
                                 .Select(@t => new fp<string, int>(@t.mod.mad_c_menu_group_name, @t.mod.mad_i_menu_group_sort_order)).ToList();
                if (grps != null)
                {
                    foreach (var grp in grps)
                    {
                        if (string.IsNullOrEmpty(grp.Name))
                            continue;

                        // The [SITENAME] and [USERNAME] tokens in the header are replaced with the
                        // current site id and user name.
                        var name = // category header
                            grp.Name.Replace("[SITENAME]", AppContext.Current.SiteId)
                                    .Replace("[USERNAME]", AppContext.Current.User.UserName);

                        var menuGrp = mainMenu.CreateMenuSection(name);

                        // Items are matched on the raw group name, not the header with tokens
                        // replaced, and are ordered by each module's own sort order.
                        var mods = master.Modules.Where(mod => mod.mad_c_menu_group_name == grp.Name).OrderBy(mod => mod.mad_i_sort_order).ToList();
                        if (mods != null)
                        {
                            foreach (var mod in mods)
                            {
                                if (string.IsNullOrEmpty(mod.mad_c_module_name))
                                    continue;

                                // Modules that are not shown on the menu still count toward their
                                // group, so an empty section can be created.
                                if (mod.mad_b_show_on_menu)
                                {
                                    var item = menuGrp.CreateMenuItem(mod.mad_c_module_name);

                                    // A view model type takes priority over a command name, and
                                    // the popup is the fallback when neither is set.
                                    if (!string.IsNullOrEmpty(mod.mad_c_viewmodel))
                                    {
                                        // The type is looked up once, while the menu is built, and
                                        // the lambda reuses it on every tap.
                                        var vmType = System.Type.GetType(mod.mad_c_viewmodel); 
                                        item.TapCommand = new MvxCommand(() =>
                                        {
                                            _vm.ShowViewModel(vmType);
                                        });
                                    }
                                    else if (!string.IsNullOrEmpty(mod.mad_c_command))
                                    {
                                        // Each foreach iteration has its own mod variable, so
                                        // every item runs its own module's command.
                                        item.TapCommand = new MvxCommand(() => _vm.InvokeCommandByName(mod.mad_c_command));
                                    }
                                    else
                                    {
                                        item.TapCommand = new MvxCommand(() => _vm.Popups.ShowPopup("Not Implemented", string.Format("The {0} feature has not been implemented on this device.", mod.mad_c_module_name.ToUpper())));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return mainMenu;
        }

        public override void SetOptions()
        {
            // The base options are applied first, so the three flags below override anything the
            // base class set.
            base.SetOptions();

            IsLauncherScreen = true;
            HasSyncStatus = true;
            ShouldPullDownRefresh = true;
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement(AppInfo.GetAppName());
        }

        public override void CreateBindings()
        {
            // launcher panel
            this.CreateBinding(this).For(c => c.LauncherItems)
                .To((HomeViewModel vm) => vm.LauncherItems).Apply();

            this.CreateBinding(this).For(c => c.LauncherItemCommandSelected)
                .To((HomeViewModel vm) => vm.LauncherItemSelectedCommand).Apply();

            // sync status panel
            this.CreateBinding(SyncStatusElement).For(c => c.SyncInProcess)
                .To((HomeViewModel vm) => vm.SyncInProgress).Apply();

            this.CreateBinding(SyncStatusElement).For(c => c.SyncNowCommand)
                .To((HomeViewModel vm) => vm.SyncNowCommand).Apply();
        }

        public override string GetFormTitle()
        {
            return "Work Request";
        }
    }
}
