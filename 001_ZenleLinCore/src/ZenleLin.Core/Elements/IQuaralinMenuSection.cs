/*
 * Captioned menu group whose item list has no setter, so items are made through CreateMenuItem or
 * added to that list.
 */
using System;
using System.Collections.Generic;

namespace ZenleLin.Core.Elements
{
    public interface IQuaralinMenuSection
    {
        List<IQuaralinMenuItem> MenuItems { get; }

        String Caption { get; set; }

        IQuaralinMenuItem CreateMenuItem(String caption);
    }
}
