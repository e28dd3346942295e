/*
 * Lists AuditTrail records in ListRowAuditTrail rows under a back arrow. CreateForm creates the
 * list, and CreateBindings wires it to AuditTrailViewModel: the items come from AuditTrailList,
 * and selecting a row runs ShowAuditTrailDetailCommand. CreateBindings reads the list field, so it
 * depends on CreateForm having run first.
 */
using ZenleLin.Sync.ViewModels;
using ZenleLin.Models.Common;
using ZenleLin.Sync.Forms.ListRows;
using ZenleLin.Core.Forms;
using ZenleLin.Core.Resources;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Rows;

namespace ZenleLin.Sync.Forms
{
    public class AuditTrailForm : QuaralinForm
    {
        private IQuaralinList<AuditTrail> _auditTrailList;

        public AuditTrailForm()
        {

        }

        public override void CreateForm()
        {
            SupportBackArrow = true;

            Root = ElementFactory.CreateRootElement(null);

            _auditTrailList = ElementFactory.CreateList<AuditTrail, ListRowAuditTrail>();

            AddQuaralinListElement(_auditTrailList);
        }

        public override void CreateBindings()
        {
            //AudiTrailList Binding
            CreateBinding(_auditTrailList)
                    .For(c => c.DataSource)
                    .To<AuditTrailViewModel>(vm => vm.AuditTrailList)
                    .Apply();

            // Rows of this list show a nav image, which matches the command bound here for
            // selection.
            CreateBinding(_auditTrailList)
                .For(c => c.ItemSelectedCommand)
                .To<AuditTrailViewModel>(vm => vm.ShowAuditTrailDetailCommand)
                .Apply();
        }

        public override string GetFormTitle()
        {
            return LanguageResources.Sync_AuditTrail;
        }
    }
}
