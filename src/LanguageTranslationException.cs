using System;

namespace Torrimex.Toolkit.LanguageTranslation
{
	/// <summary>
	/// Thrown when a language translation exception has occured.
	/// </summary>
	public class LanguageTranslationException : ApplicationException
	{
		/// <summary>
		/// Creates a new instance of the <see cref="LanguageTranslationException"/> clsss.
		/// </summary>
		public LanguageTranslationException() : base()
		{}

		/// <summary>
		/// Creates a new instance of the <see cref="LanguageTranslationException"/> clsss with a specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public LanguageTranslationException(string message) : base(message)
		{}

		/// <summary>
		/// Creates a new instance of the <see cref="LanguageTranslationException"/> clsss with a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="inner">The exception that is the cause of the current exception.</param>
		public LanguageTranslationException(string message, Exception inner) : base(message, inner)
		{}
	}
}
