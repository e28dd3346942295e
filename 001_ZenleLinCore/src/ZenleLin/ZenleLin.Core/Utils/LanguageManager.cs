/*
 * Keeps the text translations for one language in memory and answers lookups against them.
 * PopulateFromServiceAsync fetches the language's rows from the web service and fills two
 * dictionaries keyed by the lowercased phrase description: one with every row and one with only
 * the rows flagged for mobile devices. PopulateFromDatabaseAsync refills the mobile dictionary
 * from the local TranslationObjects table instead. Both populate methods keep the fetched list in
 * _tros, and SaveMobileTranslations writes that list to the table, so a populate call has to run
 * before a save.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenleLin.Core.Services;
using System.Net.Http;
using MvvmCross.Platform.Platform;
using System.Collections.ObjectModel;
using System.Collections.Concurrent;
using ZenleLin.Models.Utils;
using ZenleLin.Core.Database;

namespace ZenleLin.Core.Utils
{
	public class LanguageManager : ILanguageManager
	{
		/// <summary>
		/// The single shared instance, created when the class is first used; the private
		/// constructor keeps other code from creating more.
		/// </summary>
		private static LanguageManager _languageManager = new LanguageManager ();

		private LanguageManager ()
		{
			
		}

		/// <summary>
		/// Maps a lowercased phrase description to its translation row, holding only rows flagged
		/// for mobile devices; this is the dictionary Resolve reads.
		/// </summary>
		private Dictionary<string, TranslationObjects> _mobileTranslationValues = new Dictionary<string, TranslationObjects> ();

		public Dictionary<string, TranslationObjects> MobileTranslationValues {
			get {
				return _mobileTranslationValues;
			}
		}

		/// <summary>
		/// Uses the same keys but holds every row the service returns for the language;
		/// PopulateFromDatabaseAsync neither clears nor fills it.
		/// </summary>
		private Dictionary<string, TranslationObjects> _allTranslationValues = new Dictionary<string, TranslationObjects> ();

		public Dictionary<string, TranslationObjects> AllTranslationValues {
			get {
				return _allTranslationValues;
			}
		}

		public static LanguageManager Instance {
			get {
				return _languageManager;
			}
		}

		private bool _suspendLookup = false;

		/// <summary>
		/// While true, Resolve skips the dictionary and hands back its input untranslated.
		/// </summary>
		public bool SuspendLookup {
			get {
				return _suspendLookup;
			}
			set {
				_suspendLookup = value;
			}
		}

		/// <summary>
		/// Lowercases value to find the entry, so "Save" and "SAVE" both match a row described as
		/// "save"; when no entry exists the value comes back unchanged, and value must not be null
		/// because it is lowercased.
		/// </summary>
		public string Resolve (string key, string value)
		{
			if (_suspendLookup) {
				return value;
			}
			string message = value;
			if (_mobileTranslationValues.ContainsKey (value.ToLower ()))
            {
                var languageText = _mobileTranslationValues [value.ToLower ()].tro_c_translation_text;
				message = languageText;
            }
			
		    return message;
		}
			
		public async Task PopulateFromServiceAsync (LanguageMaster language)
		{
			// Both dictionaries are emptied first, so a call with a null language leaves nothing
			// for Resolve to translate.
			_mobileTranslationValues.Clear ();
			_allTranslationValues.Clear();
			if (language != null) {
				_tros = await RestRequest.GetRequest<List<TranslationObjects>> (TRWEBSERIVCES, string.Format ("/translations/tro/{0}", language.lam_u_row_id), "QuaralinCore.svc");
				foreach (var translationObjects in _tros) {
					// When two rows share a description ignoring case, the first is kept and the
					// later one is only traced; for example "OK" followed by "ok" keeps the "OK"
					// row.
					if (_allTranslationValues.ContainsKey (translationObjects.trp_c_description.ToLower ())) {
						MvxTrace.Trace ("Duplicate Translation: {0} {1} {2}", translationObjects.trp_c_description, translationObjects.tro_c_translation_text, _allTranslationValues [translationObjects.trp_c_description.ToLower ()].tro_c_translation_text);
					} else {
						_allTranslationValues.Add (translationObjects.trp_c_description.ToLower (), translationObjects);
					}
					if (translationObjects.trp_b_sendtomobiledevice) {
						if (_mobileTranslationValues.ContainsKey (translationObjects.trp_c_description.ToLower ())) {
							MvxTrace.Trace ("Duplicate Translation: {0} {1} {2}", translationObjects.trp_c_description, translationObjects.tro_c_translation_text, _mobileTranslationValues [translationObjects.trp_c_description.ToLower ()].tro_c_translation_text);
						} else {
							_mobileTranslationValues.Add (translationObjects.trp_c_description.ToLower (), translationObjects);
						}
					}
				}
			}
		}

        const string TRWEBSERIVCES = "trwebservices";

        public async Task SaveMobileTranslations()
        {
           // Deleting first means the table ends up holding only the mobile-flagged rows of the
           // current _tros list.
           await Db.Connection.ExecuteAsync("delete from TranslationObjects");
           // All inserts run inside one transaction on the connection that RunInTransactionAsync
           // passes in.
           await Db.Connection.RunInTransactionAsync(SaveTranslationsToDB);
        }

        private void SaveTranslationsToDB(SQLite.Net.SQLiteConnection tn)
        {
            foreach (var translationObjects in _tros)
            {
                if (translationObjects.trp_b_sendtomobiledevice)
                {
                    var tsql = tn.CreateCommand("insert into TranslationObjects(tro_u_row_id, trp_c_description, tro_c_translation_text) values (?,?,?)",
                            translationObjects.tro_u_row_id,
                            translationObjects.trp_c_description,
                            translationObjects.tro_c_translation_text);
                    tsql.ExecuteNonQuery();
                }
            }
        }

		public async Task PopulateFromDatabaseAsync ()
		{
			_mobileTranslationValues.Clear ();
            // Only the description and text columns are read, so the other fields of each loaded
            // row keep their default values.
            _tros = await Db.Connection.QueryAsync<TranslationObjects>("select trp_c_description, tro_c_translation_text from TranslationObjects");
            foreach (var translationObjects in _tros)
            {
                // Duplicate descriptions are skipped without tracing, and the first row read is
                // kept.
                if (!_mobileTranslationValues.ContainsKey(translationObjects.trp_c_description.ToLower()))
                {
                    _mobileTranslationValues.Add(translationObjects.trp_c_description.ToLower(), translationObjects);
                }
            }
		}

		/// <summary>
		/// Holds the list from the most recent populate call and stays null until one has run.
		/// </summary>
		private List<TranslationObjects> _tros;

		public class TranslationPhrases
		{
			public TranslationPhrases ()
			{
			}

			public Guid trp_u_row_id { get; set; }

			public string trp_c_status { get; set; }

			public string trp_c_description { get; set; }

			public bool trp_b_sendtomobiledevice { get; set; }

			public string trp_c_translationstatus { get; set; }
		}

        public async Task<ObservableCollection<TranslationPhrases>> GetTranslationPhrases()
        {
                var trps = await RestRequest.GetRequest<ObservableCollection<TranslationPhrases>>(TRWEBSERIVCES, "translations/trp", "QuaralinCore.svc");
                return trps;
        }

		public class LanguageMaster
		{
			public LanguageMaster ()
			{

			}

			public string lam_u_row_id { get; set; }

			public string lam_c_description { get; set; }

			public string lam_c_cultureinfo_id { get; set; }

			public string lam_c_lang_id { get; set; }

			public string lam_c_map_cultureinfo { get; set; }

			public int lam_i_CodePage { get; set; }
		}

		/// <summary>
		/// Holds one translated text for a phrase in one language; trp_c_description is the lookup
		/// key, and trp_b_sendtomobiledevice decides whether the row reaches the mobile dictionary
		/// and the local table.
		/// </summary>
		public class TranslationObjects
		{
			public TranslationObjects ()
			{
			}

			public Guid tro_u_row_id { get; set; }

			public string tro_c_source_object { get; set; }

			public Guid? tro_u_source_u_row_id { get; set; }

			public string tro_c_translation_text { get; set; }

			public Guid tro_u_lam_u_row_id { get; set; }

			public string tro_c_translationstatus { get; set; }

			public string tro_c_reversetranslation { get; set; }

			public string trp_c_description { get; set; }

			public bool trp_b_sendtomobiledevice { get; set; }
		}

        public async Task<ObservableCollection<LanguageMaster>> GetLanguagesAsync()
        {
                var languages = await RestRequest.GetRequest<ObservableCollection<LanguageMaster>>(TRWEBSERIVCES, "translations/lam", "QuaralinCore.svc");
                return languages;
        }

		public LanguageMaster CurrentLanguage { get; set; }

        /// <summary>
        /// Posts the edited translation and returns the object the service sends back; the
        /// in-memory dictionaries are left as they were.
        /// </summary>
        public async Task<TranslationObjects> UpdateTranslation(TranslationObjects tro)
        {
            var translationObjects = await RestRequest.PostRequest<TranslationObjects, TranslationObjects>(TRWEBSERIVCES, "translations/tro", tro, "QuaralinCore.svc");

            return translationObjects;
        }

        public async Task<TranslationPhrases> UpdateTranslation(TranslationPhrases tro)
        {
            var translationObjects = await RestRequest.PostRequest<TranslationPhrases, TranslationPhrases>(TRWEBSERIVCES, "translations/trp", tro, "QuaralinCore.svc");

            return translationObjects;
        }

	}
}
