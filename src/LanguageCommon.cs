/*
 * Holds the fixed names shared by the translation code: the XML table and column names, the
 * reserved tags of metadata rows, the default language name and the untranslated marker, each
 * exposed through a static read-only property.
 */
namespace Torrimex.Toolkit.LanguageTranslation
{
    public class LanguageCommon
    {
        /// <summary>
        /// Column names of each translation row; LoadHashTableFromXMLFile reads the tag and value
        /// columns.
        /// </summary>
        protected const string _TAG = "tag";
        protected const string _VALUE = "value";
        protected const string _COMMENT = "comment";
        protected const string _TRANSLATION = "translation";
        /// <summary>
        /// Reserved tags whose rows describe the file itself, such as the name shown in language
        /// lists and the English name used to build file paths.
        /// </summary>
        protected const string _TAG_DISPLAY_NAME = "!!!!!!!DisplayStringForThisLanguage";
        protected const string _TAG_ENGLISH_NAME = "!!!!!!!EnglishNameForThisLanguage";
        protected const string _TAG_PARENT_LANGUAGE_PACK_VERSION = "!!!!!!!ParentLanguagePackVersion";
        protected const string _TAG_THIS_LANGUAGE_VERSION = "!!!!!!!ThisLanguageVersion";
        protected const string _ENGLISH_US = "English-US";
        /// <summary>
        /// A value equal to this marker is treated as untranslated, and the English-US text is used
        /// instead.
        /// </summary>
        protected const string _TRANSLATION_NEEDED = "@#TranslationNeeded$";

        #region properties
        public static string TAG
        {
            get { return _TAG;}
        }
        public static string VALUE 
        {
            get { return _VALUE;} 
        }
        public static string COMMENT
        {
            get { return _COMMENT; }
        }
        public static string TRANSLATION
        {
            get { return _TRANSLATION; }
        }
        public static string TAG_DISPLAY_NAME
        {
            get { return _TAG_DISPLAY_NAME; }
        }
        public static string TAG_ENGLISH_NAME
        {
            get { return _TAG_ENGLISH_NAME; }
        }
        public static string TAG_PARENT_LANGUAGE_PACK_VERSION
        {
            get { return _TAG_PARENT_LANGUAGE_PACK_VERSION; }
        }
        public static string TAG_THIS_LANGUAGE_VERSION
        {
            get { return _TAG_THIS_LANGUAGE_VERSION; }
        }
        public static string ENGLISH_US
        {
            get { return _ENGLISH_US; }
        }
        public static string TRANSLATION_NEEDED
        {
            get { return _TRANSLATION_NEEDED; }
        }

        #endregion properties
    }
}
