using System.Collections.Generic;
using allalor.common.typeregistry;
using allalor.localization.driver.sections.adapters;

namespace allalor.localization.driver.sections
{
	/// <summary>
	/// Represents a section of binary file comming from the server.
	///
	/// Also usefull to understand <see cref="BinarySectionAdapter"/>.
	/// </summary>
	[RemoteClassAttribute(alias="com.garrarel.snowstorm.core.resource.amf.LocalizationSection")]
	public class BinarySection
	{
		/// <summary>
		/// Field names and the alias above tie this class to the AMF data, so renaming them breaks
		/// loading.
		/// </summary>
		public string sectionName;
		public string cultureCode;
		public List<int> sortedByUTF;
		public List<long> resourceIdSortedByUTF;
		/// <summary>
		/// Rows are [id offset, text offset] pairs read by BinarySectionAdapter.
		/// </summary>
		public List<List<int>> sortedByGuid;
		public List<List<long>> sortedByResourceId;
		public byte[] guids;
		public byte[] strings;

		public BinarySection() {}
	}
}
