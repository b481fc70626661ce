/*
 * Declares the AutomatchGameData protobuf-net message and, nested in it, the Requirement, Property
 * and Value messages and the OnlineFeature enum. None of these classes declares fields, so
 * everything read from the wire lands in each object's own extension store and is written back on
 * serialization. The nested enums declare no values.
 */
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AutomatchGameData")]
    public class AutomatchGameData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name=@"OnlineFeature")]
        public enum OnlineFeature
        {
        }

        /// <summary>
        /// A message of its own, with an extension store separate from the outer message's; its
        /// Function and Type enums declare no values.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Requirement")]
        public class Requirement : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Holds only fields decoded while this Requirement is read, not those of the enclosing
            /// AutomatchGameData.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

            [global::ProtoBuf.ProtoContract(Name=@"Function")]
            public enum Function
            {
            }

            [global::ProtoBuf.ProtoContract(Name=@"Type")]
            public enum Type
            {
            }
        }

        /// <summary>
        /// Property and Value follow the same pattern: each contract name matches its class name,
        /// and unknown fields survive a read followed by a write.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Property")]
        public class Property : global::ProtoBuf.IExtensible
        {
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Value")]
        public class Value : global::ProtoBuf.IExtensible
        {
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
