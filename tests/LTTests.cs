/*
 * Tests check the static LT translator against the example packs that are copied to the
 * Translations folder under the output directory. Each test calls LT.Initialize itself, because LT
 * keeps its state between tests. Tests that change shared state (listeners, the decimal separator,
 * a registry value) put it back in finally blocks. FolderWith builds temporary pack folders, and
 * Dispose deletes them, since xUnit creates a fresh instance for every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Torrimex.Toolkit.LanguageTranslation.Tests
{
	/// <summary>
	/// LT is static, so its tests share one class and never run in parallel.
	/// </summary>
	public class LTTests : IDisposable
	{
		/// <summary>
		/// Get with an enum looks up the value's name, so Cancel must match a tag in the packs.
		/// </summary>
		enum Texts { Cancel }

		static readonly string Packs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Translations");
		/// <summary>
		/// Holds only this test's temporary folders, which Dispose deletes recursively.
		/// </summary>
		readonly List<string> _folders = new List<string>();

		public void Dispose()
		{
			foreach(string folder in _folders)
			{
				Directory.Delete(folder, true);
			}
		}

		// A temporary folder holding copies of the example packs, plus the given pack.
		string FolderWith(bool englishUS, string extraName, string extraXml)
		{
			// A Guid name keeps folders from colliding between tests.
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			_folders.Add(folder);
			File.Copy(Path.Combine(Packs, "Deutsch.xml"), Path.Combine(folder, "Deutsch.xml"));
			// Passing false builds a folder without the fallback pack, which Initialize needs.
			if(englishUS)
			{
				File.Copy(Path.Combine(Packs, "English-US.xml"), Path.Combine(folder, "English-US.xml"));
			}
			if(extraName != null)
			{
				File.WriteAllText(Path.Combine(folder, extraName), extraXml);
			}
			return folder;
		}

		[Fact]
		public void Get_GivesTheTextOfTheCurrentLanguage()
		{
			LT.Initialize(Packs, "Deutsch");
			Assert.Equal("Abbrechen", LT.Get("Cancel"));
		}

		[Fact]
		public void Get_Enum_GivesTheTextForTheValuesName()
		{
			LT.Initialize(Packs, "Deutsch");
			Assert.Equal("Abbrechen", LT.Get(Texts.Cancel));
		}

		[Fact]
		public void Get_WithDefault_GivesTheDefaultWhereNeitherPackHasText()
		{
			LT.Initialize(Packs, "Deutsch");
			// The default is used only when neither pack has the text, so a known tag still gives
			// its translation.
			Assert.Equal("none", LT.Get("Nothing", "none"));
			Assert.Equal("Abbrechen", LT.Get("Cancel", "none"));
		}

		[Fact]
		public void GetOptional_LooksUpOnlyWhatStartsWithAt()
		{
			LT.Initialize(Packs, "Deutsch");
			Assert.Equal("Abbrechen", LT.GetOptional("@Cancel"));
			// An unknown tag comes back without its leading @.
			Assert.Equal("Nothing", LT.GetOptional("@Nothing"));
			Assert.Equal("Cancel", LT.GetOptional("Cancel"));
		}

		[Fact]
		public void GetAvailableLanguages_GivesTheDisplayNamesSorted()
		{
			LT.Initialize(Packs, "English-US");
			Assert.Equal(new[] { "Deutsch", "English-US" }, LT.GetAvailableLanguages());
		}

		[Fact]
		public void SetLanguage_LoadsTheLanguageAndTellsListeners()
		{
			LT.Initialize(Packs, "English-US");
			var told = new List<string>();
			LT.SystemLanguageChangedDelegate listener = told.Add;
			LT.OnSystemLanguageChangedEventHandler += listener;
			try
			{
				LT.SetLanguage("Deutsch");
				Assert.Equal(new[] { "Deutsch" }, told);
				Assert.Equal("Abbrechen", LT.Get("Cancel"));

				// A failed SetLanguage must not notify listeners, so the list still holds one
				// entry.
				Assert.Throws<ApplicationException>(() => LT.SetLanguage("Klingon"));
				Assert.Equal(new[] { "Deutsch" }, told);
			}
			finally
			{
				// The event is static, so without this unsubscribe later tests would keep adding
				// to this list.
				LT.OnSystemLanguageChangedEventHandler -= listener;
			}
		}

		[Fact]
		public void GetLanguageSpecificFilePath_FallsBackToTheEnglishUSName()
		{
			string folder = FolderWith(false, "Help_German.txt", "Hilfe");
			LT.Initialize(Packs, "Deutsch");
			// Help_German.txt exists in the folder, so the Deutsch name is chosen. No
			// Manual_German.pdf exists, so the English name is returned even though that file is
			// absent too.
			Assert.Equal(Path.Combine(folder, "Help_German.txt"), LT.GetLanguageSpecificFilePath("Help_{0}.txt", folder));
			Assert.Equal(Path.Combine(folder, "Manual_English.pdf"), LT.GetLanguageSpecificFilePath("Manual_{0}.pdf", folder));
		}

		[Fact]
		public void DecimalSeparator_SetsTheNumberFormat()
		{
			try
			{
				LT.DecimalSeparator = ",";
				Assert.Equal("1,5", 1.5.ToString(LT.NumberFmt));
				LT.DecimalSeparator = ".";
				Assert.Equal("1.5", 1.5.ToString(LT.NumberFmt));
			}
			finally
			{
				// Restores the shared separator so formatting in other tests is unaffected.
				LT.DecimalSeparator = ".";
			}
		}

		[Fact]
		public void Product_SimradChangesTheProductNameAndTheBrandKeys()
		{
			// Only the registry of this test run, never the machine's.
			Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH")));
			// The assert above requires a test-run registry. LT reads the value during Initialize,
			// so the value is set before that call.
			using(RegistryKey nav = Registry.LocalMachine.CreateSubKey("SOFTWARE\\torrimex\\NavSuite"))
			{
				try
				{
					nav.SetValue("Product", "Simrad");
					LT.Initialize(Packs, "Deutsch");
					Assert.Equal("GB40 Einrichtung", LT.Get("Setup"));
					Assert.Equal("Echolot", LT.Get("Sounder"));
				}
				finally
				{
					// Passing false means no exception is thrown if the value is already gone.
					nav.DeleteValue("Product", false);
				}
			}
			// Initializing again after the value is removed shows the default product texts
			// return.
			LT.Initialize(Packs, "Deutsch");
			Assert.Equal("8000i Einrichtung", LT.Get("Setup"));
			Assert.Equal("Lot", LT.Get("Sounder"));
		}

		[Fact]
		public void Get_FallsBackToEnglishUSForMissingEmptyOrUntranslatedText()
		{
			LT.Initialize(Packs, "Deutsch");
			Assert.Equal("Waypoint", LT.Get("Waypoint"));
			Assert.Equal("Help", LT.Get("Help"));
			Assert.Equal("Route", LT.Get("Route"));
			// A tag found in neither pack gives an empty string, not an exception.
			Assert.Equal(string.Empty, LT.Get("Nothing"));
		}

		[Fact]
		public void Initialize_ThrowsWithoutTheEnglishUSPack()
		{
			string folder = FolderWith(false, null, null);
			Assert.ThrowsAny<Exception>(() => LT.Initialize(folder, "Deutsch"));
		}

		[Fact]
		public void Initialize_ThrowsNamingADuplicatedTag()
		{
			// The copy gets a new display name so it does not clash with Deutsch, and gains two
			// Cancel entries before the closing tag.
			string xml = File.ReadAllText(Path.Combine(Packs, "Deutsch.xml"))
				.Replace("<value>Deutsch</value>", "<value>Dansk</value>")
				.Replace("</LanguagePack>", "<translation><tag>Cancel</tag><value>Annuller</value></translation><translation><tag>Cancel</tag><value>Fortryd</value></translation></LanguagePack>");
			string folder = FolderWith(true, "Dansk.xml", xml);
			Exception e = Assert.ThrowsAny<Exception>(() => LT.Initialize(folder, "Dansk"));
			Assert.Contains("Duplicate tag found: Cancel", e.Message);
		}

		[Fact]
		public void GetLanguages_OfAMissingFolderSaysNoneFound()
		{
			// A random folder name makes sure the folder does not exist.
			var dal = new DALTranslation(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
			Assert.Equal(new[] { "No Languages Found" }, dal.GetLanguages());
		}
	}
}
