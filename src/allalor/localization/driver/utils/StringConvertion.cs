using System.Text;

namespace allalor.localization.driver.utils
{
	public static class StringConvertion
	{
		/// <summary>
		/// Reads a string stored as by writeUTF: an unsigned 2-byte big-endian byte length at offset,
		/// then that many bytes of UTF-8.
		/// </summary>
		public static string ReadUtf(byte[] data, int offset)
		{
			int length = (data[offset] << 8) | data[offset + 1];
			return Encoding.UTF8.GetString(data, offset + 2, length);
		}
	}
}
