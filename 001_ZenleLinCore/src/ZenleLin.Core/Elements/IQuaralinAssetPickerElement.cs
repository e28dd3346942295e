/*
 * Form element holding one nullable Guid identifier.
 */
using System;

namespace ZenleLin.Core.Elements
{
    public interface IQuaralinAssetPickerElement : IQuaralinElement
    {
        Guid? asm_u_row_id { get; set; }
    }
}
