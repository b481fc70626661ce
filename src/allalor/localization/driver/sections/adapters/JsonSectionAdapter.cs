using System.Collections.Generic;
using allalor.localization.driver.sections;

namespace allalor.localization.driver.sections.adapters
{
	/// <summary>
	/// Adapter for string sections load in JSON format.
	/// </summary>
	public class JsonSectionAdapter : AbstractSectionAdapter<JsonSection>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="section">Section to build the adapter with</param>
		public JsonSectionAdapter(string sectionName, JsonSection section) : base(sectionName, section)
		{
		}

		public override bool TryGetString(string id, out string result)
		{
			// A missing id returns false and sets result to null; a null id throws.
			return Section.TryGetValue(id, out result);
		}

		public override IEnumerable<string> GetAllStringIds()
		{
			// This is the dictionary's live key view, not a copy.
			return Section.Keys;
		}
	}
}
