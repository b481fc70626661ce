namespace allalor.localization.driver
{
	/// <summary>
	/// Language the driver loads its sections in.
	/// </summary>
	public class LanguageAndCulture
	{
		/// <summary>
		/// Language code, also the name of the language's files (for example "en").
		/// </summary>
		public string Language { get; private set; }

		public LanguageAndCulture(string language)
		{
			Language = language;
		}
	}
}
