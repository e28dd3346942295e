/*
 * Form element holding one nullable Guid row identifier.
 */
using System;

namespace ZenleLin.Core.Elements
{
    public interface IQuaralinLocationPickerElement : IQuaralinElement
    {
        Guid? lom_u_row_id { get; set; }
    }
}
