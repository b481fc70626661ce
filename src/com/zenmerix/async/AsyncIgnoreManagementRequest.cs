/*
 * Pairs an ADD or REMOVE operation (tag 1) with the AsyncIgnore it applies to (tag 2) in one
 * protobuf-net message, so both an add and a remove travel as the same type and only the operation
 * value tells them apart.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AsyncIgnoreManagementRequest")]
    public class AsyncIgnoreManagementRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at ADD, the value its DefaultValue names, so protobuf-net omits tag 1 for ADD and
        /// a reader that finds no tag 1 lands on ADD again; only REMOVE (2) actually appears in the
        /// bytes.
        /// </summary>
        private AsyncIgnoreManagementRequest.Operation _operation = AsyncIgnoreManagementRequest.Operation.ADD;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"operation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsyncIgnoreManagementRequest.Operation.ADD)]
        public AsyncIgnoreManagementRequest.Operation operation
        {
            get { return _operation; }
            set { _operation = value; }
        }
        private AsyncIgnore _ignore = default(AsyncIgnore);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ignore", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AsyncIgnore))]
        public AsyncIgnore ignore
        {
            get { return _ignore; }
            set { _ignore = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Numbering starts at 1, so the C# default of 0 matches no member; the field initializer
        /// above is what keeps a new request at ADD instead of 0.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Operation")]
        public enum Operation
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"ADD", Value=1)]
            ADD = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"REMOVE", Value=2)]
            REMOVE = 2,
        }
  
    }
}

#pragma warning restore CS1591, CS0612, CS3021
