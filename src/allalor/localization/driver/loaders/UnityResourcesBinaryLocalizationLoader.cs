using System;
using System.Collections.Generic;
using System.Linq;
using Ionic.Zlib;
using allalor.common.log;
using allalor.common.typeregistry;
using allalor.localization.driver.sections;
using allalor.localization.driver.sections.adapters;
using Snowstorm.Serialization.Amf;
using UnityEngine;

namespace allalor.localization.driver.loaders
{
	/// <summary>
	/// Loader used in Unity that can read binary localization files bundled in the Resources folder.
	/// </summary>
	public class UnityResourcesBinaryLocalizationLoader : LocalizationLoader
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public UnityResourcesBinaryLocalizationLoader() : base()
		{
		}
		
		/// <summary>
		/// Loads sections based on the file name.
		/// </summary>
		/// <param name="driver">Driver for wicht the loading operation is started</param>
		/// <param name="sectionOrFileName">Name of the file to load</param>
		/// <param name="onSectionLoaded">Action to perform after every section is loaded</param>
		/// <param name="onLoadComplete">Action to perform once all section from the file are loaded</param>
		protected override void Load(LocalizationDriver driver, string sectionOrFileName, Action<AbstractSectionAdapter> onSectionLoaded, Action<bool> onLoadComplete)
		{
			string path = BuildPath(driver, sectionOrFileName);
			// Stays false unless every section was passed to onSectionLoaded; the finally block
			// reports it once, whether the file was missing, parsing threw or a callback threw.
			bool loadComplete = false;
			try
			{
				// load false if the file is not found
				TextAsset file = Resources.Load<TextAsset>(path);
				if (file == null)
					Log.Error("File not found at path '{0}'.", path);
				// load  false if something goes wrong, else true
				else
				{
					// Sections handed over before an exception are not withdrawn, yet completion
					// is still reported as false.
					foreach (BinarySection section in DeserializeLocalizationFile(file.bytes))
					{
						onSectionLoaded(new BinarySectionAdapter(section));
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
		
		/// <summary>
		/// Deserializes an amf file into a {@link BinarySection}
		/// </summary>
		/// <param name="fileContent">Array of bytes in amf format</param>
		protected virtual IEnumerable<BinarySection> DeserializeLocalizationFile(byte[] fileContent)
		{
			// The file is zlib-compressed AMF, so it must be decompressed before deserializing.
			byte[] decompressedFileContent = ZlibStream.UncompressBuffer(fileContent);
			object amf = AmfUtils.Deserialize(decompressedFileContent);
			
			// The file holds either a list of sections or a single section. Cast is lazy, so a
			// wrong element type throws while Load enumerates, inside its try.
			var sectionSet = amf as List<object>;
			if (sectionSet != null)
			{
				return sectionSet.Cast<BinarySection>();
			}
			
			// A single section is wrapped so the caller can always enumerate.
			return new[] { amf as BinarySection };
		}
	}
}
