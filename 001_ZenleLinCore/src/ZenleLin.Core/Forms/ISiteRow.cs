/*
 * List row for SiteModel that exposes its site value as a row part.
 */
using ZenleLin.Core.Rows;
using ZenleLin.Models.Common;

namespace ZenleLin.Core.Forms
{
    public interface ISiteRow : IQuaralinListRow<SiteModel>
    {
        IQuaralinRowValue SiteValue { get; }
    }
}
