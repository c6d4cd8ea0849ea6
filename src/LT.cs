using System;
using System.Collections.Generic;

using Torrimex.Toolkit.LanguageTranslation;
using Microsoft.Win32;
using System.Globalization;
using System.IO;

namespace Torrimex.Toolkit.LanguageTranslation
{
	/// <summary>
	/// Static front for translation lookups. Initialize must run before any other member, since the
	/// DAL fields are null until then.
	/// </summary>
	public class LT
	{
        private const string BASE_PRODUCT_NAME = "8000i";

		private static LT me;
		private static DALTranslation _dalTranslation;
        private static DALTranslation _dalEngUS;
        private static LanguageByProduct _languageByProduct;
		private static string _currentLanguage = string.Empty;
		private static string _product = string.Empty;
		private static string _defaultLanguage = LanguageCommon.ENGLISH_US;
		private static readonly CultureInfo _DecimalPoint = new CultureInfo("en-US", false);
		private static readonly CultureInfo _DecimalComma = new CultureInfo("nl-NL", false);
		private static string _decimalSeparator;
		private static CultureInfo _cultureInfo;

		/// <summary>
		/// Value to display when no data is available for a data field.
		/// </summary>
		public static string NoValue = "---";

		/// <summary>
		/// Sets the number format so NumberFmt is usable before anyone picks a separator.
		/// </summary>
		static LT()
		{
			DecimalSeparator = ".";
		}

		private LT(string prFolderTranslations, string prCurrentLanguage)
		{
			_dalTranslation = new DALTranslation(prFolderTranslations);
			// English-US is not loaded into the main DAL. Its lookups return null, and Get falls
			// back to the English DAL.
			if(prCurrentLanguage != _defaultLanguage)
			{
				_dalTranslation.LoadLanguage(prCurrentLanguage);
			}
			_currentLanguage = prCurrentLanguage;

            _dalEngUS = new DALTranslation(prFolderTranslations);
            // Always loaded, so initialization throws if the English-US pack is missing.
            _dalEngUS.LoadLanguage(LanguageCommon.ENGLISH_US);
            _languageByProduct = new LanguageByProduct();
                     
			// Get the 'product' from the registry
			using(RegistryKey rk = Registry.LocalMachine)
			using(RegistryKey nav = rk.OpenSubKey("SOFTWARE\\torrimex\\NavSuite"))
			{	if(nav != null)
				{
					// Defaults to "Northstar" when the value is absent. If the key itself is
					// missing, _product stays empty and no name substitution happens.
					_product = nav.GetValue("Product", "Northstar") as string;
				}
			}
		}
		
		// Must be called before using this class
		public static void Initialize(string prFolderTranslations, string prCurrentLanguage)
		{
			me = new LT(prFolderTranslations, prCurrentLanguage);
		}

		public static string CurrentLanguage
		{
			get { return _currentLanguage; }
			set 
			{
				// Assigned after the load, so after a failed load it still names the language in use.
				try
				{
					_dalTranslation.LoadLanguage(value);
					_currentLanguage = value;
				}
				catch(Exception e)
				{
					throw new ApplicationException(e.Message);
				}
			}
		}
		public static string DefaultLanguage { get { return _defaultLanguage; } }



		/// <summary>
		/// Gets the desired translation localized language file path.
		/// </summary>
		/// <param name="fileNameFormatString">The file name format string containing the language translation placeholder {0}.</param>
		/// <param name="translationDirectoryPath">The translation directory path.</param>
		/// <returns>The desired translation localized language file path.</returns>
		public static string GetLanguageSpecificFilePath(string fileNameFormatString, string translationDirectoryPath)
		{
			// Example: "Help_{0}.pdf" with English name "German" gives "Help_German.pdf", and
			// falls back to the English-US pack's name when that file is missing.
			string filename = string.Format(fileNameFormatString, _dalTranslation.CurrentLanguageEnglishName);
			string filepath = Path.Combine(translationDirectoryPath, filename); // Include language in the filename

			if (File.Exists(filepath))
			{
				return filepath;
			}
			else
			{
				filename = string.Format(fileNameFormatString, _dalEngUS.CurrentLanguageEnglishName); // Fallback to default
				filepath = Path.Combine(translationDirectoryPath, filename);

				//Note non-existance of the file is handled by the caller
				return filepath;
			}
		}

		/// <summary>
		/// Empty, missing or placeholder text falls back to English-US. A tag absent from both
		/// packs yields an empty string.
		/// </summary>
		public static string Get(string id)
		{
            string ProductKey = _languageByProduct.GetKeyByProduct(id);
            
            string ret = _dalTranslation.Get(ProductKey);
			if(ret == string.Empty || ret == null || ret == LanguageCommon.TRANSLATION_NEEDED)
			{
                ret = _dalEngUS.Get(ProductKey);
            }

            return InsertProductName(ret);
		}

        /// <summary>
        /// Gets the specified enumeration value set in the resource file.
        /// </summary>
        /// <param name="id">The <see cref="Enum"/> value for which the resource is being fetched.</param>
        /// <returns></returns>
        public static string Get(Enum id)
        {
            // Get(string) already inserts the product name, so this second pass does nothing
            // further.
            return InsertProductName(Get(id.GetType().GetEnumName(id)));
        }

        /// <summary>
        /// Only the "Simrad" product changes the text, for example "8000i Setup" becomes "GB40
        /// Setup". Null text throws here.
        /// </summary>
        private static string InsertProductName(string translatedText)
        {
            if (!translatedText.Contains(BASE_PRODUCT_NAME))
                return translatedText;

            string translation;

            switch (_product)
            {
                case "Simrad": 
                    translation = translatedText.Replace(BASE_PRODUCT_NAME, "GB40");
                    break;

                default:
                    translation = translatedText;
                    break;
            }

            return translation;
        }

		public static string Get(string id, string dflt)
		{
			string ret = Get(id);
			if(!string.IsNullOrEmpty(ret))
			{
				return ret;
			}
			return dflt;
		}
		
        public static string GetOptional(string s)
        {
            if(!string.IsNullOrEmpty(s))
            {
                if(s[0] == '@')
                {
                    s = s.Substring(1);
                    return Get(s, s);
                }
            }
            return s;
        }

        public static List<string> GetAvailableLanguages()
        {
            try
            {
                return _dalTranslation.GetLanguages();
            }
            catch(Exception e)
            {
                throw new ApplicationException("Available languages fetch failed because: " + e.Message);
            }
        }

		public static string DecimalSeparator
		{
			get { return _decimalSeparator; }
			set
			{
				_decimalSeparator = value;
				// Any value other than "," selects the decimal-point culture. Dutch is used only
				// for its comma separator.
				_cultureInfo = value == "," ? _DecimalComma : _DecimalPoint;
			}
		}

		public static CultureInfo NumberFmt
		{
			get { return _cultureInfo; }
		}

		
		public delegate void SystemLanguageChangedDelegate(string newLanguage);
		public static event SystemLanguageChangedDelegate OnSystemLanguageChangedEventHandler;

		/// <summary>
		/// Listeners are told only after the load succeeds. A failed load throws before the event
		/// is raised.
		/// </summary>
		public static void SetLanguage(string newLanguage)
		{
			// Set the language used by this class
			CurrentLanguage = newLanguage;

			// Notify listeners of the language change
			me.OnSystemLanguageChanged(newLanguage);
		}

		protected virtual void OnSystemLanguageChanged( string newLanguage)
		{
			if (OnSystemLanguageChangedEventHandler != null)
			{
				OnSystemLanguageChangedEventHandler(newLanguage);
			}
		}
	}
}
