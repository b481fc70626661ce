using System;
using System.Collections.Generic;
using allalor.common.typeregistry;
using allalor.localization.driver.loaders;
using allalor.localization.driver.sections.adapters;
using Snowstorm.Serialization.Amf;

namespace allalor.localization.driver
{
	/// <summary>
	/// Loads string sections of one language through its loader and answers lookups from them.
	/// </summary>
	public class LocalizationDriver
	{
		private readonly LocalizationLoader _loader;
		private readonly Dictionary<string, AbstractSectionAdapter> _sectionsByName = new Dictionary<string, AbstractSectionAdapter>();

		public LocalizationConfig Config { get; private set; }
		public LanguageAndCulture LanguageAndCulture { get; private set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="loader">Loader that reads the sections</param>
		/// <param name="baseResourcePath">Folder of the localization files in the resources</param>
		/// <param name="language">Language code of the files to load</param>
		public LocalizationDriver(LocalizationLoader loader, string baseResourcePath, string language)
		{
			_loader = loader;
			Config = new LocalizationConfig(baseResourcePath);
			LanguageAndCulture = new LanguageAndCulture(language);
			// Binary sections arrive as AMF objects typed by their remote class alias.
			AmfUtils.TypeResolver = RemoteClassAttribute.GetTypeByAlias;
		}

		/// <summary>
		/// Loads a section or a file of sections; a section loaded again replaces the earlier one.
		/// </summary>
		public void LoadSection(string sectionOrFileName, Action<bool> onLoadComplete)
		{
			_loader.LoadSections(this, sectionOrFileName, AddSection, onLoadComplete);
		}

		private void AddSection(AbstractSectionAdapter section)
		{
			_sectionsByName[section.SectionName] = section;
		}

		/// <summary>
		/// Gets a string by its section and id; false when either is not loaded.
		/// </summary>
		public bool TryGetString(string sectionName, string id, out string result)
		{
			AbstractSectionAdapter section;
			if (_sectionsByName.TryGetValue(sectionName, out section))
				return section.TryGetString(id, out result);
			result = null;
			return false;
		}
	}
}
