using System;
using System.Collections.Generic;
using allalor.common.log;
using allalor.localization.driver.sections;
using allalor.localization.driver.sections.adapters;
using UnityEngine;

namespace allalor.localization.driver.loaders
{
	/// <summary>
	/// Loader used in Unity that can load JSON files bundled in the Resources folder of the project.
	/// </summary>
	public class UnityResourcesJsonLocalizationLoader : LocalizationLoader
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnityResourcesJsonLocalizationLoader() : base()
		{
		}
		
		/// <summary>
		/// Build the path to the file to load.
		/// </summary>
		/// <param name="loadingDriver">Loading driver</param>
		/// <param name="sectionOrFileName">Name of the file to load</param>
		/// <returns>Path to the file</returns>
		protected override string BuildPath(LocalizationDriver loadingDriver, string sectionOrFileName)
		{
			// The path ignores sectionOrFileName, so one file per language holds every section.
			// For example, base path "Localization" and language "fr" give "Localization/fr".
			string language = loadingDriver.LanguageAndCulture.Language;
			string generatedBasePath = loadingDriver.Config.BaseResourcePath;
			
			// A null or empty base path puts the file at the Resources root, named by the language
			// alone.
			if (string.IsNullOrEmpty(generatedBasePath))
				return string.Format("{0}", language);
			return string.Format("{0}/{1}", generatedBasePath, language);
		}
		
		/// <summary>
		/// Loads data from a file by instantiating a JSON adapter for every entry in the file.
		/// </summary>
		/// <param name="driver">Driver for wicht the loading operation is started</param>
		/// <param name="sectionOrFileName">Name of the file to load</param>
		/// <param name="onSectionLoaded">Action to perform after every section is loaded</param>
		/// <param name="onLoadComplete">Action to perform once all section from the file are loaded</param>
		protected override void Load(LocalizationDriver driver, string sectionOrFileName, Action<AbstractSectionAdapter> onSectionLoaded, Action<bool> onLoadComplete)
		{
			string path = BuildPath(driver, sectionOrFileName);
			// Stays false unless every section was delivered; the finally block reports it once,
			// even when the file is missing or a callback throws.
			bool loadComplete = false;
			try
			{
				TextAsset file = Resources.Load<TextAsset>(path);
				if (file == null)
					Log.Error("File not found at path '{0}'.", path);
				else 
				{
					// The top-level JSON object maps section names to objects of string id to
					// text.
					var fromJson = Snowstorm.Serialization.Json.Json.FromJson<Dictionary<string, JsonSection>>(file.text);
					foreach (var localizationSection in fromJson)
					{
						// Each key becomes the adapter's section name, so an empty key makes the
						// adapter constructor throw.
						onSectionLoaded(new JsonSectionAdapter(localizationSection.Key, localizationSection.Value));
					}
					loadComplete = true;
				}
			}
			catch (Exception e)
			{
				Log.Error(
					"Caught exception when loading localization section '{0}' with path '{1}' : \n\t{2}", 
					sectionOrFileName, 
					path,
					e
				);
			}
			finally
			{
				onLoadComplete(loadComplete);
			}
		}
	}
}
