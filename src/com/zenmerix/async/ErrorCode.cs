namespace com.zenmerix.async
{
    /// <summary>
    /// The code of an ErrorRequest. As with GameStatus, the wire numbers were chosen here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode
    {
        [global::ProtoBuf.ProtoEnum(Name=@"NOT_YOUR_TURN", Value=1)]
        NOT_YOUR_TURN = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"OPERATION_FAILED", Value=2)]
        OPERATION_FAILED = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"WRONG_STATE", Value=3)]
        WRONG_STATE = 3,
    }
}
