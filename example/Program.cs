using System;

namespace Torrimex.Toolkit.LanguageTranslation.Example
{
	/// <summary>
	/// Does a program's part: hands LT a folder of language packs and a language, then asks for texts.
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if(args.Length < 2)
			{
				Console.Error.WriteLine("Usage: Torrimex.Toolkit.LanguageTranslation.Example.exe <translations folder> <language> [key ...]");
				return 2;
			}
			try
			{
				LT.Initialize(args[0], args[1]);
				Console.WriteLine("Languages: " + string.Join(", ", LT.GetAvailableLanguages()));
				for(int i = 2; i < args.Length; i++)
				{
					Console.WriteLine(args[i] + ": " + LT.Get(args[i]));
				}
			}
			catch(Exception e)
			{
				Console.Error.WriteLine(e.Message);
				return 1;
			}
			return 0;
		}
	}
}
