/*
 * Supplies the data for the translation exception report. Start loads the language list and sets
 * FromToText for the header. DidAppear reads every public property of LanguageResources twice,
 * once with LanguageManager lookup suspended to get the English text and once with lookup on to
 * get the current language's text, and records each property as a Translation. MakeDataGroup then
 * sorts these into captioned sections in SegmentedTranslationList and raises a change so the bound
 * list redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using ZenleLin.Core.ViewModels;
 using ZenleLin.Core.Elements; using static ZenleLin.Core.Utils.LanguageManager;
using ZenleLin.Core.Utils;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.Models.Translations;
using ZenleLin.Core.Models;

namespace EvteDex.WorkRequest.ViewModels.Translations
{
    public partial class TranslationExceptionReportViewModel : QuaralinViewModel
    {
        const string TRWEBSERIVCES = "trwebservices";

        #region Initialization Members

        ObservableCollection<LanguageMaster> _languagesList;
        /// <summary>
        /// Contains the list of available languages
        /// </summary>
        ObservableCollection<LanguageMaster> _languages;

        /// <summary>
        /// Contains a List of all the Translation objects that should be shown for translations
        /// </summary>
        ObservableCollection<Translation> _translationList;

        /// <summary>
        /// MakeDataGroup replaces this list as a whole rather than editing it, so bound readers
        /// must pick up the new instance from the change notification.
        /// </summary>
        List<SegmentedList<Translation>> _segmentedTranslationList;

        public LanguageMaster SelectedLanguage { get; set; }
        public ObservableCollection<Translation> TranslationList { get { return _translationList; } }
        public List<SegmentedList<Translation>> SegmentedTranslationList { get { return _segmentedTranslationList; } }

        /// <summary>
        /// Because Start is async void, callers cannot await it. FromToText is set only after
        /// GetLanguagesAsync completes, and the explicit RaisePropertyChanged is what updates the
        /// bound title, since the auto-property raises nothing by itself.
        /// </summary>
        public override async void Start()
        {
            try
            {
                #region View Start

                base.Start();

                #region Configure Languages
                _languages = await LanguageManager.Instance.GetLanguagesAsync();
                this.FromToText = GetLanguageFullName(AppContext.Current.LanguageCode.ToUpper());
                RaisePropertyChanged(()=>FromToText);
                #endregion

                #endregion
            }
            catch (Exception e)
            {                
            }
        }

        public override void DidAppear()
        {
            base.DidAppear();

            #region ViewModel DidAppear
            // A new collection is built on every appearance, so returning to the screen rereads
            // all resources instead of adding to the old list.
            _translationList = new ObservableCollection<Translation>();

            Popups.ShowBusyCursor("Retrieving Translations");

            LanguageResources _ll = new LanguageResources();

            // The flag is switched on and then off for each property in turn: the first read gives
            // the English text and the second gives the current language's text. Once any property
            // has been read, the flag is left false, so later lookups translate normally.
            foreach (System.Reflection.PropertyInfo property in _ll.GetType().GetProperties())
            {
                // Stop the language manager
                LanguageManager.Instance.SuspendLookup = true;

                string _en = property.GetValue(_ll, null).ToString();

                // Get out of suspender and continue
                LanguageManager.Instance.SuspendLookup = false;
                string _native = property.GetValue(_ll, null).ToString();

                // Outside ENG, text identical to the English read is blanked. A property that
                // returns the same string in both reads therefore gets an empty TranslatedVersion
                // and IsTranslated false. Under ENG both reads are kept, so every non-blank
                // property counts as translated.
                if (AppContext.Current.LanguageCode.ToUpper() != "ENG")
                {
                    if (_en == _native)
                    {
                        _native = string.Empty;
                    }
                }

                // IsTranslated trims first, so whitespace-only text lands in Not Translated, even
                // though the row shows that text instead of "None Found".
                _translationList.Add(new Translation() { Tag = property.Name, 
                    EnglishVersion = _en, 
                    TranslatedVersion = _native, 
                    IsTranslated = string.IsNullOrEmpty(_native.Trim()) ? false : true });
            }

            // Uses the default showAll of true, which produces the Not Translated and Translated
            // sections.
            MakeDataGroup();

            Popups.HideBusyCursor();
            #endregion
        }

        public override void DidDisappear()
        {
            base.DidDisappear();
        }

        #endregion

        #region Group Configuration
        /// <summary>
        /// Relies on DidAppear having filled _translationList. With showAll true, items are split
        /// by IsTranslated into Not Translated followed by Translated, each keeping the original
        /// order, with counts in CaptionRight: 3 untranslated out of 10 gives "(3)" and "(7)". With
        /// showAll false a single All Translations section holds every item, for example "(10)".
        /// </summary>
        public void MakeDataGroup(bool showAll = true)
        {
            _segmentedTranslationList = new List<SegmentedList<Translation>>();

            if (showAll)
            {
                var _nonTranslated = _translationList.Where(item => item.IsTranslated == false).ToList();
                var _isTranslated = _translationList.Where(item => item.IsTranslated == true).ToList();

                SegmentedList<Translation> _Section1= new SegmentedList<Translation>();
                _Section1.Caption = "Not Translated";
                _Section1.CaptionRight = string.Format("({0})",_nonTranslated.Count);

                SegmentedList<Translation> _Section2= new SegmentedList<Translation>();
                _Section2.Caption = "Translated";
                _Section2.CaptionRight = string.Format("({0})",_isTranslated.Count);

                foreach (Translation _i in _nonTranslated)
                {
                    _Section1.Items.Add(_i);
                }

                foreach (Translation _i in _isTranslated)
                {
                    _Section2.Items.Add(_i);
                }

                _segmentedTranslationList.Add(_Section1);
                _segmentedTranslationList.Add(_Section2);

            }
            else
            {
                SegmentedList<Translation> Section= new SegmentedList<Translation>();
                Section.Caption = "All Translations";
                Section.CaptionRight = string.Format("({0})", _translationList.Count);

                foreach (Translation _i in _translationList)
                {
                    Section.Items.Add(_i);
                }
                _segmentedTranslationList.Add(Section);
            }
            // Raised only after the new list is complete, so the bound list reads finished
            // sections.
            RaisePropertyChanged(()=>SegmentedTranslationList);
        }

        #endregion

        #region Header Information

        public string FromToText
        {
            get;
            set;
        }

        /// <summary>
        /// Returns "English to" followed by the description of the entry whose lam_c_lang_id equals
        /// the current app language code, ignoring case. It returns "Unknown" if Start has not yet
        /// loaded _languages or if no entry matches.
        /// </summary>
        string GetLanguageFullName(string code)
        {
            if (_languages == null)
                return "Unknown";

            foreach (LanguageMaster master in _languages)
            {
                if (master.lam_c_lang_id.ToUpper() == AppContext.Current.LanguageCode.ToUpper())
                {
                    return string.Format("English to {0}",master.lam_c_description);
                }
            }
            return "Unknown";
        }


        #endregion

        #region Export List
        /// <summary>
        /// Each read creates a new MvxCommand that calls Export when it is executed.
        /// </summary>
        public IMvxCommand ExportCommand
        {
            get
            {
                return new MvxCommand(() => Export());
            }
        }

        #endregion
    }
}
