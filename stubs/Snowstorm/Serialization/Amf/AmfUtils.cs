// Stand-in for the Snowstorm serialization library's AmfUtils: reads one AMF3 value.
using System;

namespace Snowstorm.Serialization.Amf
{
    public static class AmfUtils
    {
        /// <summary>
        /// Maps the class alias of a typed AMF object to the type to create; set by the program
        /// (the localization driver). Objects whose alias maps to no type come back as
        /// Dictionary&lt;string, object&gt;.
        /// </summary>
        public static Func<string, Type> TypeResolver;

        /// <summary>
        /// Reads the AMF3 value at the start of the bytes: arrays as List&lt;object&gt; (or
        /// Dictionary&lt;string, object&gt; when they have named entries), byte arrays as byte[].
        /// </summary>
        public static object Deserialize(byte[] aBytes)
        {
            return new Amf3Reader(aBytes, TypeResolver).ReadValue();
        }
    }
}
