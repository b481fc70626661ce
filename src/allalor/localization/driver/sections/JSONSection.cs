using System.Collections.Generic;
using allalor.localization.driver.sections.adapters;

namespace allalor.localization.driver.sections
{
	/// <summary>
	/// Class representing a simple JSON that is ment to be read by one of the <see cref="JsonSectionAdapter"/> classes.
	/// </summary>
	public class JsonSection : Dictionary<string, string>
	{
		/// <summary>
		/// A named type gives the JSON deserializer a concrete class for each section.
		/// </summary>
		public JsonSection() : base() {}
	}
}
