/*
 * Builds an About screen that lists app, user, device and scanner details, and a separate section
 * holding a deactivate button. CreateForm creates every element and places it in the sections, and
 * CreateBindings then connects element values, visibility and tap commands to AboutViewModel
 * properties. CreateBindings reads the fields that CreateForm assigns, so CreateForm has to run
 * first or the bindings would target null elements.
 */
using ZenleLin.Core.Controls;
using ZenleLin.Core.Elements;
using ZenleLin.Core.ViewModels;
using MvvmCross.Binding.BindingContext;
using ZenleLin.Core.Resources;
using static ZenleLin.Core.AppServices.Services;
using ZenleLin.Core.Models;
using MvvmCross.Platform;

namespace ZenleLin.Core.Forms
{
	public class AboutForm : QuaralinForm<AboutViewModel>
	{
		private IQuaralinSection _helpSection;
		private IQuaralinStringElement _version;
		private IQuaralinStringElement _support;
		private IQuaralinStringElement _web;
		private IQuaralinStringElement _currentAddress;
		private IQuaralinStringElement _fullName;
		private IQuaralinStringElement _deviceId;
		private IQuaralinStringElement _currentSite;
		private IQuaralinStringElement _deviceOSVersion;
		private IQuaralinStringElement _ipAddress;
		private IQuaralinStringElement _scannerName;
		private IQuaralinStringElement _scannerFirmware;
		private IQuaralinButtonElement _clearAndResync;
		private IQuaralinButtonElement _deactivate;

		/// <summary>
		/// Passes the binding context owner to the base form, which CreateBinding draws on for the
		/// view model.
		/// </summary>
		public AboutForm(IMvxBindingContextOwner owner)
			: base(owner)
		{
		}

		public AboutForm()
		{
				
		}

		public override void CreateForm()
		{
			Root = ElementFactory.CreateRootElement();

			// The main section's header is the application name rather than a fixed resource
			// string.
			_helpSection = ElementFactory.CreateSection(AppInfo.GetAppName());

			// Version has only a label here; its value comes from the VersionDisplay binding.
			_version = ElementFactory.CreateStringElement(LanguageResources.About_Version_Label);
			// Support and web rows get both label and value from resources, so they are static and
			// have no bindings.
			_support = ElementFactory.CreateStringElement(LanguageResources.About_TextSupport, LanguageResources.About_Phone);
			_web = ElementFactory.CreateStringElement(LanguageResources.About_Web_Label, LanguageResources.About_Web);

			_fullName = ElementFactory.CreateStringElement(LanguageResources.About_LoggedInAs);
			_currentAddress = ElementFactory.CreateStringElement(LanguageResources.About_CurrentWebAddress);
			_deviceId = ElementFactory.CreateStringElement(LanguageResources.About_DeviceId);
			_currentSite = ElementFactory.CreateStringElement(LanguageResources.About_SiteId);
			_ipAddress = ElementFactory.CreateStringElement(LanguageResources.About_IPAddress);
			_deviceOSVersion = ElementFactory.CreateStringElement(LanguageResources.About_OS_Version);

			_scannerName = ElementFactory.CreateStringElement(LanguageResources.About_Scanner_Model);
			_scannerFirmware = ElementFactory.CreateStringElement(LanguageResources.About_Scanner_Firmware);

			_clearAndResync = ElementFactory.CreateButtonElement(LanguageResources.Sync_ClearAndResync);
			_deactivate = ElementFactory.CreateButtonElement(LanguageResources.About_Menu_Deactivate);

			// The order of these Add calls is the on-screen row order, which is why site appears
			// before device ID even though it is created after it.
			_helpSection.Add(_version);
			_helpSection.Add(_support);
			_helpSection.Add(_web);
			_helpSection.Add(_fullName);
			_helpSection.Add(_currentAddress);
			_helpSection.Add(_currentSite);
			_helpSection.Add(_deviceId);
			_helpSection.Add(_deviceOSVersion);
			_helpSection.Add(_ipAddress);
			_helpSection.Add(_scannerName);
			_helpSection.Add(_scannerFirmware);

			// The section has no header, which keeps the deactivate button apart from the
			// information rows.
			var deactivateSection = ElementFactory.CreateSection();
			deactivateSection.Add(_deactivate);

			SupportBackArrow = true;

			// The help section is added first, so it shows above the deactivate section.
			Root.Add(_helpSection);
			Root.Add(deactivateSection);
		}

		public override void CreateBindings()
		{
			CreateBinding(_currentAddress)
				.For(c => c.Value)
				.To(vm => vm.CurrentWebAddress)
				.Apply();

			CreateBinding(_deviceId)
				.For(c => c.Value)
				.To(vm => vm.DeviceId)
				.Apply();

			CreateBinding(_currentSite)
				.For(c => c.Value)
				.To(vm => vm.SiteId)
				.Apply();

			CreateBinding(_fullName)
				.For(c => c.Value)
				.To(vm => vm.FullName)
				.Apply();

			// A second binding on the same element controls visibility, so the logged-in row can
			// be hidden while its value binding stays in place.
			CreateBinding(_fullName)
				.For(c => c.IsVisible)
				.To(vm => vm.IsFullNameVisible)
				.Apply();


			CreateBinding(_version)
				.For(c => c.Value)
				.To(vm => vm.VersionDisplay)
				.Apply();

			CreateBinding(_scannerName)
				.For(c => c.Value)
				.To(vm => vm.ScannerType)
				.Apply();

			CreateBinding(_scannerFirmware)
				.For(c => c.Value)
				.To(vm => vm.ScannerFirmware)
				.Apply();

			CreateBinding(_deviceOSVersion)
				.For(c => c.Value)
				.To(vm => vm.OSVersion)
				.Apply();

			CreateBinding(_ipAddress)
				.For(c => c.Value)
				.To(vm => vm.IPAddress)
				.Apply();

			CreateBinding(_clearAndResync)
				.For(c => c.TapCommand)
				.To(vm => vm.DeactivateCommand)
				.Apply();

			// Tapping the deactivate button runs the view model's DeactivateCommand.
			CreateBinding(_deactivate)
				.For(c => c.TapCommand)
				.To(vm => vm.DeactivateCommand)
				.Apply();
		}

		public override string GetFormTitle()
		{
			return LanguageResources.About_Form_Title;
		}

		public override void SetOptions()
		{
			// The base options are applied first, so the HasSyncStatus assignment after them is
			// the value that stays in effect.
			base.SetOptions();
			HasSyncStatus = true;
		}

	}
}
