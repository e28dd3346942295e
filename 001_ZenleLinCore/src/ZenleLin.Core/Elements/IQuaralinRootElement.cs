/*
 * Root of a section tree. Having both IEnumerable and Add allows collection initializers, while
 * bottom sections are kept in a separate list.
 */
using System.Collections.Generic;

namespace ZenleLin.Core.Elements
{
    /// <summary>
    /// Quaralin root element.
    /// </summary>
    public interface IQuaralinRootElement : IEnumerable<IQuaralinSection>
    {
        void Add(IQuaralinSection section);

        void AddBottomSection(IQuaralinSection section);

        List<IQuaralinSection> BottomSections { get; }
    }
}
