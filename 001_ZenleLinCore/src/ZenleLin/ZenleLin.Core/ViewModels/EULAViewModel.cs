/*
 * Shows the licence text for the current language and, on acceptance, records the AcceptedEULA
 * state, saves the context and then opens activation.
 */
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.Models;

namespace ZenleLin.Core.ViewModels
{
    public class EULAViewModel : QuaralinViewModel
    {
        public EULAViewModel() { }

        /// <summary>
        /// The text is looked up again from AppCtx.LanguageCode on every read.
        /// </summary>
        public string EULAText { get { return Resources.EULA.GetForLanguage(AppCtx.LanguageCode); } }

        public void Accept()
        {
            AppContext.Current.State = AppContext.AppStates.AcceptedEULA;
            AppContext.Current.Save();
            this.ShowViewModel<ActivationViewModel>();
        }

        public override void Start()
        {
            base.Start();
            DropThisFromBackStack = true;
        }

        public IMvxCommand AcceptCommand
        {
            get
            {
                return new MvxCommand(() => { Accept(); });
            }
        }
    }
}
