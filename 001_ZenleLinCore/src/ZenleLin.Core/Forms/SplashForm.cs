/*
 * Builds the splash screen as one section holding app name and version string elements, bound to
 * SplashViewModel's AppName and Version.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Core.ViewModels;
using MvvmCross.Binding.BindingContext;

namespace ZenleLin.Core.Forms
{
	public class SplashForm : QuaralinForm
	{
		#region Fields
		private IQuaralinStringElement _versionElement;
		private IQuaralinStringElement _appNameElement;
		#endregion

		#region Constructor /Destructor
		public SplashForm()
		{
			// The elements are created in the constructor, so they already exist when CreateForm
			// adds them and CreateBindings binds them.
			_versionElement = ElementFactory.CreateStringElement(LanguageResources.Splash_Version);
			_appNameElement = ElementFactory.CreateStringElement(LanguageResources.Splash_AppName);
		}
		#endregion

		#region Methods
		public override void CreateForm()
		{
			Root = ElementFactory.CreateRootElement(null);
			var section = ElementFactory.CreateSection(null);
			section.Add(_appNameElement);
			section.Add(_versionElement);
			Root.Add(section);
		}

		public override void CreateBindings()
		{
			// Any exception thrown while binding is swallowed, leaving the elements unbound
			// instead of stopping the splash screen.
			try
			{
				var set = this.CreateBindingSet<SplashForm, SplashViewModel>();
				set.Bind(_appNameElement).For(c => c.Value).To(vm => vm.AppName);
				set.Bind(_versionElement).For(c => c.Value).To(vm => vm.Version);
				set.Apply();
			}
			catch
			{
			}
			
		}
		#endregion

		public override string GetFormTitle()
		{
			return LanguageResources.Splash_Form_Title;
		}
	}
}
