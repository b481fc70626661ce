// Part of the stand-in for the Snowstorm serialization library: the AMF3 reader behind AmfUtils.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Snowstorm.Serialization.Amf
{
    internal class Amf3Reader
    {
        private class Traits
        {
            public string m_ClassName;
            public bool m_Dynamic;
            public List<string> m_Members = new List<string>();
        }

        private readonly byte[] m_Bytes;
        private readonly Func<string, Type> m_TypeResolver;
        private int m_Position;
        private readonly List<string> m_Strings = new List<string>();
        private readonly List<object> m_Objects = new List<object>();
        private readonly List<Traits> m_Traits = new List<Traits>();

        public Amf3Reader(byte[] aBytes, Func<string, Type> aTypeResolver)
        {
            m_Bytes = aBytes;
            m_TypeResolver = aTypeResolver;
        }

        public object ReadValue()
        {
            byte tMarker = m_Bytes[m_Position++];
            switch (tMarker)
            {
                case 0x00:
                case 0x01:
                    return null;
                case 0x02:
                    return false;
                case 0x03:
                    return true;
                case 0x04:
                    int tValue = ReadU29();
                    return (tValue & 0x10000000) != 0 ? tValue - 0x20000000 : tValue;
                case 0x05:
                    return ReadDouble();
                case 0x06:
                    return ReadString();
                case 0x09:
                    return ReadArray();
                case 0x0A:
                    return ReadObject();
                case 0x0C:
                    return ReadByteArray();
                default:
                    throw new InvalidDataException(string.Format("AMF3 marker 0x{0:X2} at {1} is not supported.", tMarker, m_Position - 1));
            }
        }

        private int ReadU29()
        {
            int tResult = 0;
            for (int i = 0; i < 3; i++)
            {
                byte tByte = m_Bytes[m_Position++];
                if ((tByte & 0x80) == 0)
                {
                    return (tResult << 7) | tByte;
                }
                tResult = (tResult << 7) | (tByte & 0x7F);
            }
            return (tResult << 8) | m_Bytes[m_Position++];
        }

        private double ReadDouble()
        {
            byte[] tBytes = new byte[8];
            Array.Copy(m_Bytes, m_Position, tBytes, 0, 8);
            m_Position += 8;
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(tBytes);
            }
            return BitConverter.ToDouble(tBytes, 0);
        }

        private string ReadString()
        {
            int tHeader = ReadU29();
            if ((tHeader & 1) == 0)
            {
                return m_Strings[tHeader >> 1];
            }
            int tLength = tHeader >> 1;
            string tString = Encoding.UTF8.GetString(m_Bytes, m_Position, tLength);
            m_Position += tLength;
            // The empty string is never sent by reference.
            if (tLength > 0)
            {
                m_Strings.Add(tString);
            }
            return tString;
        }

        private object ReadArray()
        {
            int tHeader = ReadU29();
            if ((tHeader & 1) == 0)
            {
                return m_Objects[tHeader >> 1];
            }
            List<object> tDense = new List<object>(tHeader >> 1);
            int tIndex = m_Objects.Count;
            m_Objects.Add(tDense);
            Dictionary<string, object> tAssociative = null;
            for (string tKey = ReadString(); tKey.Length > 0; tKey = ReadString())
            {
                if (tAssociative == null)
                {
                    tAssociative = new Dictionary<string, object>();
                    m_Objects[tIndex] = tAssociative;
                }
                tAssociative[tKey] = ReadValue();
            }
            for (int i = 0; i < tHeader >> 1; i++)
            {
                tDense.Add(ReadValue());
            }
            if (tAssociative == null)
            {
                return tDense;
            }
            for (int i = 0; i < tDense.Count; i++)
            {
                tAssociative[i.ToString()] = tDense[i];
            }
            return tAssociative;
        }

        private object ReadObject()
        {
            int tHeader = ReadU29();
            if ((tHeader & 1) == 0)
            {
                return m_Objects[tHeader >> 1];
            }
            Traits tTraits;
            if ((tHeader & 2) == 0)
            {
                tTraits = m_Traits[tHeader >> 2];
            }
            else
            {
                if ((tHeader & 4) != 0)
                {
                    throw new InvalidDataException("Externalizable AMF3 objects are not supported.");
                }
                tTraits = new Traits { m_ClassName = ReadString(), m_Dynamic = (tHeader & 8) != 0 };
                for (int i = 0; i < tHeader >> 4; i++)
                {
                    tTraits.m_Members.Add(ReadString());
                }
                m_Traits.Add(tTraits);
            }

            Type tType = tTraits.m_ClassName.Length > 0 && m_TypeResolver != null ? m_TypeResolver(tTraits.m_ClassName) : null;
            object tObject = tType != null ? Activator.CreateInstance(tType) : new Dictionary<string, object>();
            m_Objects.Add(tObject);
            foreach (string tMember in tTraits.m_Members)
            {
                SetMember(tObject, tMember, ReadValue());
            }
            if (tTraits.m_Dynamic)
            {
                for (string tKey = ReadString(); tKey.Length > 0; tKey = ReadString())
                {
                    SetMember(tObject, tKey, ReadValue());
                }
            }
            return tObject;
        }

        private byte[] ReadByteArray()
        {
            int tHeader = ReadU29();
            if ((tHeader & 1) == 0)
            {
                return (byte[])m_Objects[tHeader >> 1];
            }
            byte[] tBytes = new byte[tHeader >> 1];
            Array.Copy(m_Bytes, m_Position, tBytes, 0, tBytes.Length);
            m_Position += tBytes.Length;
            m_Objects.Add(tBytes);
            return tBytes;
        }

        private static void SetMember(object aObject, string aName, object aValue)
        {
            Dictionary<string, object> tDictionary = aObject as Dictionary<string, object>;
            if (tDictionary != null)
            {
                tDictionary[aName] = aValue;
                return;
            }
            FieldInfo tField = aObject.GetType().GetField(aName, BindingFlags.Public | BindingFlags.Instance);
            if (tField != null)
            {
                tField.SetValue(aObject, ConvertTo(aValue, tField.FieldType));
                return;
            }
            PropertyInfo tProperty = aObject.GetType().GetProperty(aName, BindingFlags.Public | BindingFlags.Instance);
            if (tProperty != null && tProperty.CanWrite)
            {
                tProperty.SetValue(aObject, ConvertTo(aValue, tProperty.PropertyType));
            }
        }

        /// <summary>
        /// Converts a read value to a member's declared type: lists element by element (AMF3 has
        /// no 64-bit integer, so List&lt;long&gt; arrives as integers or doubles), numbers by
        /// Convert.
        /// </summary>
        private static object ConvertTo(object aValue, Type aType)
        {
            if (aValue == null || aType.IsInstanceOfType(aValue))
            {
                return aValue;
            }
            IList tSource = aValue as IList;
            if (tSource != null && aType.IsGenericType && aType.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type tElementType = aType.GetGenericArguments()[0];
                IList tList = (IList)Activator.CreateInstance(aType);
                foreach (object tElement in tSource)
                {
                    tList.Add(ConvertTo(tElement, tElementType));
                }
                return tList;
            }
            return Convert.ChangeType(aValue, aType);
        }
    }
}
