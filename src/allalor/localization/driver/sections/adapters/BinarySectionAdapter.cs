using System;
using System.Collections.Generic;
using allalor.localization.driver.sections;
using allalor.localization.driver.utils;

namespace allalor.localization.driver.sections.adapters
{
	/// <summary>
	/// Section adapter for binary formatted string sections.
	/// </summary>
	public class BinarySectionAdapter : AbstractSectionAdapter<BinarySection>
	{
		private Dictionary<string, int> _indexByStringId;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="section">Section to build the adapter with</param>
		public BinarySectionAdapter(BinarySection section) : base(section.sectionName, section)
		{
			// Each sortedByGuid row is a pair: [0] is the id's offset in guids, [1] the text's
			// offset in strings. Ids are decoded once here so lookups need no scan.
			_indexByStringId = new Dictionary<string, int>(section.sortedByGuid.Count);
			for (int i = 0; i < Section.sortedByGuid.Count; i++)
			{
				string guidStringId = StringConvertion.ReadUtf(Section.guids, Section.sortedByGuid[i][0]);
				// With a duplicate id, the later row wins without an error.
				_indexByStringId[guidStringId] = i;
			}
		}

		/// <summary>
		/// Gets a string by its id.
		/// </summary>
		/// <param name="id">Id of the string to get</param>
		/// <param name="result">Dafults as null</param>
		public override bool TryGetString(string id, out string result)
		{
			int index;
			if (_indexByStringId.TryGetValue(id, out index))
			{
				// Text is decoded from bytes on every call and is not cached.
				result = StringConvertion.ReadUtf(Section.strings, Section.sortedByGuid[index][1]);
				return true;
			}
			result = null;
			return false;
		}

		public override IEnumerable<string> GetAllStringIds()
		{
			return _indexByStringId.Keys;
		}

		public override void Dispose()
		{
			_indexByStringId = null;
			base.Dispose();
		}
	}
}
