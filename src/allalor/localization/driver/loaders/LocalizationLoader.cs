using System;
using allalor.localization.driver.sections.adapters;

namespace allalor.localization.driver.loaders
{
	/// <summary>
	/// Base of the loaders that read localization sections for a <see cref="LocalizationDriver"/>.
	/// </summary>
	public abstract class LocalizationLoader
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		protected LocalizationLoader()
		{
		}

		/// <summary>
		/// Entry the driver calls to load a section or a file of sections.
		/// </summary>
		public void LoadSections(LocalizationDriver driver, string sectionOrFileName, Action<AbstractSectionAdapter> onSectionLoaded, Action<bool> onLoadComplete)
		{
			Load(driver, sectionOrFileName, onSectionLoaded, onLoadComplete);
		}

		protected abstract void Load(LocalizationDriver driver, string sectionOrFileName, Action<AbstractSectionAdapter> onSectionLoaded, Action<bool> onLoadComplete);

		/// <summary>
		/// Builds the resource path of a section or file: "{base path}/{language}/{sectionOrFileName}",
		/// or "{language}/{sectionOrFileName}" when the base path is null or empty.
		/// </summary>
		protected virtual string BuildPath(LocalizationDriver loadingDriver, string sectionOrFileName)
		{
			string language = loadingDriver.LanguageAndCulture.Language;
			string generatedBasePath = loadingDriver.Config.BaseResourcePath;

			if (string.IsNullOrEmpty(generatedBasePath))
				return string.Format("{0}/{1}", language, sectionOrFileName);
			return string.Format("{0}/{1}/{2}", generatedBasePath, language, sectionOrFileName);
		}
	}
}
