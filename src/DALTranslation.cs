/*
 * Loads language files (XML files holding a translation table of tag/value rows) from one folder,
 * and answers tag lookups for the language last loaded. GetLanguages reads each file's
 * display-name row and records which file it came from. LoadLanguage looks a name up in that
 * record, building it on first use, and swaps in that file's tag table only if the read succeeds.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Collections.Generic;

namespace Torrimex.Toolkit.LanguageTranslation
{
	public class DALTranslation
	{
		private string _folderSpec;
		/// <summary>
		/// Changed only by a successful LoadLanguage; until then it reads as this placeholder text.
		/// </summary>
		private string _currentLanguage = "No Language Loaded";

		private DataTable _dt;
		/// <summary>
		/// Stays null until a load succeeds, which lets Get tell "nothing loaded" apart from "tag
		/// missing".
		/// </summary>
		private Hashtable _htLanguage;
		/// <summary>
		/// Maps each display name to its file path; filled by GetLanguages.
		/// </summary>
		private Hashtable _htLanguagesFiles;
		
		public DALTranslation(string prFolderSpec)
		{
			_folderSpec = prFolderSpec;
			_dt = new DataTable(LanguageCommon.TRANSLATION);
		}

		public string CurrentLanguage { get { return _currentLanguage; } }
		public string CurrentLanguageEnglishName { get { return Get(LanguageCommon.TAG_ENGLISH_NAME); } }
		public string FolderPath { get { return _folderSpec; } set { _folderSpec = value; } }

		/// <summary>
		/// Returns null when no language is loaded, the empty string when the loaded file lacks the
		/// tag, and the text otherwise; before any load, CurrentLanguageEnglishName is null too.
		/// </summary>
		public string Get(string prTag)
		{
			if(_htLanguage == null)
			{
				return null;
			}
			string ret = _htLanguage[prTag] as string;
			if(ret != null)
			{
				return ret;
			}
			return string.Empty;
		}

        public void LoadLanguage(string prLanguage)
        {
            bool language_loaded = false;
            string load_error = "Invalid or non-existant folder";
            // An empty name, or one missing from the map (the indexer gives null and
            // File.Exists(null) is false), reaches the throw with the folder message.
            if(prLanguage != string.Empty)
            {
                if (_htLanguagesFiles == null)
                {
                    GetLanguages();
                }
                
                string filename = _htLanguagesFiles != null ? (string)_htLanguagesFiles[prLanguage] : null;
                
                if (File.Exists(filename) == true)
                {
                    try
                    {
                        Hashtable htLanguage;
                        LoadHashTableFromXMLFile(filename, out htLanguage);
                        // Assigned only after the read finishes, so a failing file leaves the
                        // previous language in place.
                        _htLanguage = htLanguage;
                        _currentLanguage = prLanguage;
                        language_loaded = true;
                    }
                    catch (Exception e)
                    {
                        load_error = e.Message;
                    }
                }
            }
            if(language_loaded == false)
            {
                throw new Exception("Language not loaded because: " + load_error);
            }
        }
		
		// fetch a list of all displayable languages 'available for translation'
		public List<string> GetLanguages()
		{
			string[] fileNames = null;
			List<string> languageNames = new List<string>();
			Hashtable htLanguage = new Hashtable();
						
			if(Directory.Exists(_folderSpec) == true)
			{
				fileNames = Directory.GetFiles(_folderSpec, "*.xml");
			}

			if(fileNames != null && fileNames.Length > 0)
			{
                // Rebuilt only when XML files exist; with none, an older map stays and the list
                // holds just the placeholder entry.
                _htLanguagesFiles = new Hashtable(fileNames.Length, 0.11f);

				foreach(string languageFile in fileNames)
				{
					LoadHashTableFromXMLFile(languageFile, out htLanguage);
					string lang = (string)htLanguage[LanguageCommon.TAG_DISPLAY_NAME];

					// Files without a display-name row are skipped; two files with the same
					// display name make Hashtable.Add throw.
					if(lang != null && lang != string.Empty)
					{
						_htLanguagesFiles.Add(lang, languageFile );
						languageNames.Add(lang);
					}
				}
			}
			else
			{
				languageNames.Add("No Languages Found");
			}
			languageNames.Sort();

			return languageNames;
		}

        private void LoadHashTableFromXMLFile(string prFilePath, out Hashtable prHT)
        {
            prHT = new Hashtable();
            string key, value;
            DataSet ds = new DataSet();
            try
            {
                // A constraint in the file's inline schema, such as tags that must be unique,
                // raises ConstraintException here when it is broken.
                ds.ReadXml(prFilePath, XmlReadMode.ReadSchema);
                _dt = ds.Tables[LanguageCommon.TRANSLATION];
                if (_dt != null)
                {
                    prHT = new Hashtable(_dt.Rows.Count, 0.11f);
                    for (int i = 0; i < _dt.Rows.Count; i++)
                    {
                        key = _dt.Rows[i][LanguageCommon.TAG].ToString();
                        value = _dt.Rows[i][LanguageCommon.VALUE].ToString();
                        // Without such a schema, a repeated tag still fails here, as an
                        // ArgumentException from Hashtable.Add.
                        prHT.Add(key, value);
                    }
                }
            }
            catch (ConstraintException)
            {
                ds.Clear();
                ds.ReadXml(prFilePath, XmlReadMode.IgnoreSchema);
                _dt = ds.Tables[LanguageCommon.TRANSLATION];
                // If the schema-less read finds no duplicate, the constraint error is thrown as it is.
                for (int i = 0; i < _dt.Rows.Count; i++)
                {
                    key = _dt.Rows[i][LanguageCommon.TAG].ToString();
                    // Compares each row with every later one; for tags A, B, A the pair i=0, j=2
                    // matches and the error names A.
                    for (int j = i; j < _dt.Rows.Count; j++)
                    {
                        if (i != j)
                        {
                            string checkkey = _dt.Rows[j][LanguageCommon.TAG].ToString();
                            if (key == checkkey)
                            {
                                throw new Exception("Constraint violation in " + prFilePath + "\nDuplicate tag found: " + key);
                            }
                        }
                    }
                }
                throw;
            }
        }
    }
}
