/*
 * Shows a back-arrow screen whose single list holds AuditTrailDetail records, one
 * ListRowAuditTrailDetail row per record. CreateForm builds the root and the list, then
 * CreateBindings points the list's DataSource at AuditDetailTrailList on
 * AuditTrailDetailViewModel. CreateBindings reads the field that CreateForm sets, so CreateForm
 * must run first.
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
    public class AuditTrailDetailForm : QuaralinForm
	{
		private IQuaralinList<AuditTrailDetail> _auditTrailList;

		public AuditTrailDetailForm ()
        {
           
		}

        public override void CreateForm ()
        {
            SupportBackArrow = true;

            Root = ElementFactory.CreateRootElement(null);

            _auditTrailList = ElementFactory.CreateList<AuditTrailDetail, ListRowAuditTrailDetail>();

            AddQuaralinListElement (_auditTrailList);
        }

        public override void CreateBindings ()
		{
            //AudiTrailList Binding
            CreateBinding (_auditTrailList)
                    .For (c => c.DataSource)
                    .To<AuditTrailDetailViewModel> (vm => vm.AuditDetailTrailList)
                    .Apply ();
		}

        public override string GetFormTitle()
        {
            // The title comes from the localized language resources rather than a literal string.
            return LanguageResources.Sync_AuditTrailDetails;
        }
    }
}
