namespace allalor.localization.driver
{
	/// <summary>
	/// Settings of a <see cref="LocalizationDriver"/>.
	/// </summary>
	public class LocalizationConfig
	{
		/// <summary>
		/// Folder under the resources that holds the localization files.
		/// </summary>
		public string BaseResourcePath { get; private set; }

		public LocalizationConfig(string baseResourcePath)
		{
			BaseResourcePath = baseResourcePath;
		}
	}
}
