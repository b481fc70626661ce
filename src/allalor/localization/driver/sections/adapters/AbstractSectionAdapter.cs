using System;
using System.Collections.Generic;

namespace allalor.localization.driver.sections.adapters
{
	/// <summary>
	/// Provides a uniform interface for sectuion types that can be loaded in the driver
	///
	/// Currently supported section types are : JSON sections, Binary sections
	/// </summary>
	public abstract class AbstractSectionAdapter : IDisposable
	{
		public string SectionName { get; private set; }

		/// <summary>
		/// Null and empty names both throw ArgumentNullException.
		/// </summary>
		protected AbstractSectionAdapter(string sectionName)
		{
			if (string.IsNullOrEmpty(sectionName))
				throw new ArgumentNullException("sectionName");

			SectionName = sectionName;
		}

		public abstract void Dispose();
		public abstract bool TryGetString(string id, out string result);
		public abstract IEnumerable<String> GetAllStringIds();

		/// <summary>
		/// The hash depends only on SectionName and is sealed so subclasses cannot change it;
		/// Equals is not overridden here.
		/// </summary>
		public sealed override int GetHashCode()
		{
			return SectionName.GetHashCode();
		}
	}

	/// <summary>
	/// Abstract implementation of a section adapter that takes in a Section class at construction time.
	/// </summary>
	public abstract class AbstractSectionAdapter<T> : AbstractSectionAdapter where T : class
	{
		protected T Section { get; private set; }

		protected AbstractSectionAdapter(string sectionName, T section) : base(sectionName)
		{
			if (section == null)
				throw new ArgumentNullException("section");

			Section = section;
		}

		public override void Dispose()
		{
			// Drops the section reference, so lookups after Dispose fail.
			Section = default(T);
		}
	}
}
