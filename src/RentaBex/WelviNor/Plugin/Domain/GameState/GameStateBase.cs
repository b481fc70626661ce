using System;
using ProtoBuf;

namespace RentaBex.WelviNor.Plugin.Domain.GameState
{
    /// <summary>
    /// The game-state snapshot a game Message carries. No caller reads a member of it.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class GameStateBase
    {
    }
}
