// Stand-in for MvvmCross 4's bundles: a string dictionary of parameters.
using System.Collections.Generic;

namespace MvvmCross.Core.ViewModels
{
    /// <summary>
    /// This stub interface offers only Data, unlike MvvmCross's IMvxBundle, which also reads and
    /// writes objects.
    /// </summary>
    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        #region Constructor

        public MvxBundle()
            : this(null)
        {
        }

        public MvxBundle(IDictionary<string, string> data)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        #endregion

        #region Properties

        public IDictionary<string, string> Data { get; private set; }

        #endregion
    }
}
