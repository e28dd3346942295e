using System.Collections.Generic;
using ZenleLin.Core.Controls;

namespace ZenleLin.Core.Rows
{
    public interface IQuaralinContentContainer
    {
        /// <summary>
        /// Typical method for adding any control to the parent row
        /// </summary>
        /// <param name="control"></param>
        void AddChild(IQuaralinControl control);

        List<IQuaralinControl> Children { get; }
    }
}
