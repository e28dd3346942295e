using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.AppServices
{
	public interface ICommonNavigation
	{
		void ShowActivation();
		void ShowLogin();
		void ShowHelp();
		void ShowELUA();
		void ShowHome();
	}

	/// <summary>
	/// Interface for returning the usage key from the application
	/// </summary>
	public interface IAppUsageKeys
	{
		string ApplicationUsageKey { get; }
	}
}
