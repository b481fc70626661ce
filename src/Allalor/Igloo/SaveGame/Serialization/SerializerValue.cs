/*
 * Picks the BinaryWriter or BinaryReader call by comparing T with bool, int, long and string; any
 * other T throws NotSupportedException on both read and write. Strings carry a presence bool
 * first, so a null string reads back as null.
 */
using System;
using System.IO;

namespace Allalor.Igloo.SaveGame.Serialization
{
    /// <summary>
    /// Reads and writes one value of a save block (bool, int, long or string; a null string is
    /// written as a false presence flag).
    /// </summary>
    public static class SerializerValue<T>
    {
        public static void Read(BinaryReader aBinReader, out T aValue)
        {
            // ReadObject boxes a value of exactly T's type, so this unboxing cast matches.
            aValue = (T)ReadObject(aBinReader);
        }

        public static void Write(BinaryWriter aBinWriter, T aValue)
        {
            // Boxing once lets each branch cast to the concrete type that T was found to be.
            object aObject = aValue;
            if (typeof(T) == typeof(bool))
            {
                aBinWriter.Write((bool)aObject);
            }
            else if (typeof(T) == typeof(int))
            {
                aBinWriter.Write((int)aObject);
            }
            else if (typeof(T) == typeof(long))
            {
                aBinWriter.Write((long)aObject);
            }
            else if (typeof(T) == typeof(string))
            {
                aBinWriter.Write(aObject != null);
                if (aObject != null)
                {
                    aBinWriter.Write((string)aObject);
                }
            }
            else
            {
                throw new NotSupportedException("SerializerValue: " + typeof(T));
            }
        }

        static object ReadObject(BinaryReader aBinReader)
        {
            if (typeof(T) == typeof(bool))
            {
                return aBinReader.ReadBoolean();
            }
            if (typeof(T) == typeof(int))
            {
                return aBinReader.ReadInt32();
            }
            if (typeof(T) == typeof(long))
            {
                return aBinReader.ReadInt64();
            }
            if (typeof(T) == typeof(string))
            {
                // A false flag means null; otherwise the length-prefixed string follows, as
                // BinaryWriter.Write(string) wrote it.
                return aBinReader.ReadBoolean() ? aBinReader.ReadString() : null;
            }
            throw new NotSupportedException("SerializerValue: " + typeof(T));
        }
    }
}
