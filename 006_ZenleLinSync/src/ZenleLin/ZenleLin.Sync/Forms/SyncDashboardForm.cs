/*
 * Builds a sync dashboard screen from two sections of elements and binds it to
 * SyncDashboardViewModel. CreateForm creates the elements and stores them in fields, and
 * CreateBindings then connects each field to a view-model property or command, so CreateForm has
 * to run first. The top section holds a last-refreshed text and two action buttons. The bottom
 * section holds four navigation rows.
 */
using ZenleLin.Core.Helpers;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Sync.ViewModels;

namespace ZenleLin.Sync.Forms
{
    public class SyncDashboardForm : QuaralinForm
    {
        /// <summary>
        /// These elements are kept as fields because CreateBindings binds them after CreateForm has
        /// created them.
        /// </summary>
        private IQuaralinStringElement _lastRefreshed;
        private IQuaralinButtonElement _syncNow;
        private IQuaralinButtonElement _clearStorage;

        private IQuaralinNavElement _showOutbox;
        private IQuaralinNavElement _showSyncHistory;
        private IQuaralinNavElement _showAuditTrail;
        private IQuaralinNavElement _showSeverLog;

        public SyncDashboardForm() { }

        public override void CreateForm()
        {
            SupportBackArrow = true;
            Root = ElementFactory.CreateRootElement(null);

            var topSection = ElementFactory.CreateSection(null);

            _lastRefreshed = ElementFactory.CreateStringElement(LanguageResources.Sync_LastRefreshed, null);
            _syncNow = ElementFactory.CreateButtonElement(LanguageResources.Sync_SyncNow);
            _clearStorage = ElementFactory.CreateButtonElement(LanguageResources.Sync_ClearAndResync);

            topSection.Add(_lastRefreshed);
            topSection.Add(_syncNow);
            topSection.Add(_clearStorage);

            var bottomSection = ElementFactory.CreateSection(null);

            _showOutbox = ElementFactory.CreateNavElement(LanguageResources.Sync_Outbox, null);
            // The outbox row hides its caption. Its Value is bound to OutboxLabel, and it is the
            // only navigation row bound both to a value and to a tap command.
            _showOutbox.CaptionVisible = false;

            _showSyncHistory = ElementFactory.CreateNavElement(LanguageResources.Sync_History, null);
            _showAuditTrail = ElementFactory.CreateNavElement(LanguageResources.Sync_AuditTrail, null);
            _showSeverLog = ElementFactory.CreateNavElement(LanguageResources.Sync_ServerLog, null);

            bottomSection.Add(_showOutbox);
            bottomSection.Add(_showSyncHistory);
            bottomSection.Add(_showAuditTrail);
            bottomSection.Add(_showSeverLog);

            // The top section is added before the bottom one, so the refresh text and buttons come
            // before the navigation rows.
            Root.Add(topSection);
            Root.Add(bottomSection);
        }

        public override void CreateBindings()
        {
            // The two value bindings come first. Every other element then gets its TapCommand
            // bound, except _lastRefreshed, which only shows a value.
            this.CreateBinding(_lastRefreshed).For(c => c.Value).To<SyncDashboardViewModel>(vm => vm.LastRefreshed).Apply();
            this.CreateBinding(_showOutbox).For(c => c.Value).To<SyncDashboardViewModel>(vm => vm.OutboxLabel).Apply();
            this.CreateBinding(_syncNow).For(c => c.TapCommand).To<SyncDashboardViewModel>(vm => vm.SyncNowPressedCommand).Apply();

            this.CreateBinding(_clearStorage).For(c => c.TapCommand).To<SyncDashboardViewModel>(vm => vm.ClearStorageCommand).Apply();
            this.CreateBinding(_showOutbox).For(c => c.TapCommand).To<SyncDashboardViewModel>(vm => vm.ShowOutboxCommand).Apply();
            this.CreateBinding(_showSyncHistory).For(c => c.TapCommand).To<SyncDashboardViewModel>(vm => vm.ShowSyncHistoryCommand).Apply();
            this.CreateBinding(_showAuditTrail).For(c => c.TapCommand).To<SyncDashboardViewModel>(vm => vm.ShowAuditTrailCommand).Apply();
            this.CreateBinding(_showSeverLog).For(c => c.TapCommand).To<SyncDashboardViewModel>(vm => vm.ShowServerLogCommand).Apply();
        }

        /// <summary>
        /// The title comes from the localized language resources.
        /// </summary>
        public override string GetFormTitle() { return LanguageResources.Sync_SyncDashboard; }

    }
}
