/*
 * Element holding a nullable Guid row id, a SiteSelectionModes mode and a scan-select flag.
 */
using System;

namespace ZenleLin.Core.Elements
{
    public interface IQuaralinSitePickerElement : IQuaralinElement
    {
        Guid? sim_u_row_id { get; set; }

        SiteSelectionModes SelectionMode { get; set; }

        bool ScanSelectEnabled { get; set; }
    }
}
