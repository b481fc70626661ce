namespace com.zenmerix.async
{
    /// <summary>
    /// The state of one game. The members are those the client names; their wire numbers are not
    /// known from the client and were chosen here, so a real server may number them otherwise.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GameStatus")]
    public enum GameStatus
    {
        [global::ProtoBuf.ProtoEnum(Name=@"IDLE", Value=1)]
        IDLE = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"IN_PROGRESS", Value=2)]
        IN_PROGRESS = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"TERMINATED", Value=3)]
        TERMINATED = 3,
        [global::ProtoBuf.ProtoEnum(Name=@"ABORTED", Value=4)]
        ABORTED = 4,
    }
}
