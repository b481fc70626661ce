/*
 * Holds a login name, a password and an integer id, and reads or writes them as a string, a string
 * and an int in that order. Version 0 has no gated fields.
 */
using System.IO;
using Allalor.Igloo.SaveGame.Serialization;

public class LoginData : ISerializable<LoginData>
{
	public string m_Login;
	public string m_Password;
	public int m_WWW_Id;

	public int CurVersion => 0;

	public LoginData ReadBinary(BinaryReader aBinReader, int aVersion)
	{
		SerializerValue<string>.Read(aBinReader, out m_Login);
		SerializerValue<string>.Read(aBinReader, out m_Password);
		SerializerValue<int>.Read(aBinReader, out m_WWW_Id);
		return this;
	}

	public void WriteBinary(BinaryWriter aBinWriter)
	{
		SerializerValue<string>.Write(aBinWriter, m_Login);
		SerializerValue<string>.Write(aBinWriter, m_Password);
		SerializerValue<int>.Write(aBinWriter, m_WWW_Id);
	}
}
