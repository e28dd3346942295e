// Stand-in for MvvmCross 4's navigation request and presentation hints.
// A request names the view model type, its parameter values (read by the view model's Init
// methods, see MvxViewModelLoader) and its presentation values (read by the presenter).
using System;
using System.Collections.Generic;

namespace MvvmCross.Core.ViewModels
{
    public class MvxViewModelRequest
    {
        #region Constructor

        public MvxViewModelRequest()
        {
            ParameterValues = new Dictionary<string, string>();
            PresentationValues = new Dictionary<string, string>();
        }

        public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle)
            : this()
        {
            ViewModelType = viewModelType;
            if (parameterBundle != null)
            {
                ParameterValues = new Dictionary<string, string>(parameterBundle.Data);
            }
            if (presentationBundle != null)
            {
                PresentationValues = new Dictionary<string, string>(presentationBundle.Data);
            }
        }

        #endregion

        #region Properties

        public Type ViewModelType { get; set; }

        public IDictionary<string, string> ParameterValues { get; set; }

        public IDictionary<string, string> PresentationValues { get; set; }

        #endregion
    }

    public abstract class MvxPresentationHint
    {
    }

    public class MvxClosePresentationHint : MvxPresentationHint
    {
        #region Constructor

        public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
        {
            ViewModelToClose = viewModelToClose;
        }

        #endregion

        #region Properties

        public IMvxViewModel ViewModelToClose { get; private set; }

        #endregion
    }
}
