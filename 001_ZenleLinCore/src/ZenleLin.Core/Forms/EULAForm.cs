/*
 * Shows the licence agreement in the current app language, with an accept button below it.
 * CreateForm builds the text control and button, and CreateBindings then wires the button tap to
 * EULAViewModel.AcceptCommand.
 */
using System;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Models;
using ZenleLin.Core.Resources;
using ZenleLin.Core.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;

namespace ZenleLin.Core.Forms
{
	public class EULAForm : QuaralinForm<EULAViewModel>
	{
		private IQuaralinSection _mainSection;
		private IQuaralinButtonElement _accept;
		private IEULAText _eula;

		public EULAForm(IMvxBindingContextOwner owner)
			: base(owner)
		{
		}

		public EULAForm()
		{
				
		}

		public override void CreateForm()
		{
			Root = ElementFactory.CreateRootElement();

			_mainSection = ElementFactory.CreateSection(LanguageResources.EULA_Section_Header);

			// The text control is resolved through the MvvmCross container rather than
			// ElementFactory, so each platform supplies its own implementation.
			_eula = Mvx.Create<IEULAText>();
			_eula.EULAText = Resources.EULA.GetForLanguage(AppContext.Current.LanguageCode);

			_accept = ElementFactory.CreateButtonElement(LanguageResources.Eula_Accept_Btn);

			// The text is added with AddControl and the button with Add, so the text sits above
			// the accept button.
			_mainSection.AddControl(_eula);
			_mainSection.Add(_accept);

			Root.Add(_mainSection);
		}

		public override void CreateBindings()
		{
			CreateBinding<IQuaralinButtonElement>(_accept).For(c => c.TapCommand)
				 .To<EULAViewModel>(vm => vm.AcceptCommand)
				 .Apply();

		}

		public override string GetFormTitle()
		{
			return LanguageResources.Eula_Form_Title;
		}
	}
}
