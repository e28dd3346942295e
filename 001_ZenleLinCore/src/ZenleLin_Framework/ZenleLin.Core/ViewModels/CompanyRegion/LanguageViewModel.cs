/*
 * Lets the user choose the application language. On start, the list of languages is fetched inside
 * a network-operation wrapper. Each language becomes an option, with its description shown and its
 * culture id as the value. The device's default language is preselected, or "en" when no option
 * matches it. The refresh command downloads and saves translations for the chosen language, then
 * stores that language's id, uppercased, in the app context. It relies on the list and selection
 * set during loading.
 */
using ZenleLin.Core.Utils;
using static ZenleLin.Core.DeviceServices.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenleLin.Core.Models;
using ZenleLin.Core.Resources;
using ZenleLin.Core;

namespace ZenleLin.Core.ViewModels
{
    public class LanguageViewModel : QuaralinViewModel
    {
        ObservableCollection<LanguageManager.LanguageMaster> _languagesList;
        List<SelectableOption> _languageOptions = new List<SelectableOption>();
        /// <summary>
        /// Set only by loading or by the view binding; the setter raises no change notification.
        /// </summary>
        SelectableOption _selectedLanguage;

        public LanguageViewModel()
        {

        }
        public async override void Start()
        {
           await PerformNetworkOperation(LoadLanguagesAsync);
        }
        public List<SelectableOption> LanguageOptions
        {
            get { return _languageOptions; }
        }
        private void Done()
        {
            Close(this);
        }
        public SelectableOption SelectedLanguage
        {
            get { return _selectedLanguage; }
            set { _selectedLanguage = value; }
        }
		public IMvxCommand DoneCommand
		{
			get
			{
                return new MvxCommand(() => Done());

			}
		}

        private async void Refresh()
        {
            await PerformNetworkOperation(SaveLanguageOptionsAsync);
        }
        public IMvxCommand RefreshCommand
        {
            get
            {

                return new MvxCommand(() => Refresh());

            }
        }


        private async Task LoadLanguagesAsync()
        {

          _languagesList=  await LanguageManager.Instance.GetLanguagesAsync();
            // A null list shows an apology popup and closes the screen instead of building
            // options.
            if (_languagesList != null)
            {
                RaisePropertyChanged(() => LanguageOptions);

                // The options are cleared before rebuilding so that repeated loads do not
                // duplicate entries.
                _languageOptions.Clear();
                foreach (LanguageManager.LanguageMaster lang in _languagesList)
                {
                    _languageOptions.Add(new SelectableOption { Display = lang.lam_c_description, StrValue = lang.lam_c_cultureinfo_id });

                }

                //select device default language
                SelectedLanguage = _languageOptions.Where(lan => lan.StrValue.ToLower() == DeviceInfo.GetDefaultLanguageCode().ToLower()).FirstOrDefault();
                // Falls back to the option whose value is "en" when the device language has no
                // match.
                if (SelectedLanguage == null)
                {
                    SelectedLanguage = _languageOptions.Where(lan => lan.StrValue.ToLower() == "en").First();

                }
                RaisePropertyChanged(() => LanguageOptions);
                RaisePropertyChanged(() => SelectedLanguage);
            }
            else
            {
                await Popups.ShowPopupAsync("Sorry languages not available at this time.");
                Close(this);
            }
        }

        /// <summary>
        /// Matches a language to the current selection by comparing culture ids without regard to
        /// case.
        /// </summary>
        private bool FileredAllLanguages(LanguageManager.LanguageMaster lan)
        {
           return (lan.lam_c_cultureinfo_id.ToLower() == this.SelectedLanguage.StrValue.ToLower());
        }
        private async Task SaveLanguageOptionsAsync()
        {
            var selectedLang = _languagesList.Where(FileredAllLanguages).FirstOrDefault();
          // Translations are populated from the service first and only then saved, so the save
          // writes the newly fetched set.
          await  LanguageManager.Instance.PopulateFromServiceAsync(selectedLang);
            await LanguageManager.Instance.SaveMobileTranslations();

            // Stores the language id rather than the culture id, uppercased, for example "en"
            // becomes "EN".
            AppCtx.LanguageCode = selectedLang.lam_c_lang_id.ToUpper();
            AppCtx.Save();
        }

    }
}
