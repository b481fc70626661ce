/*
 * A seat contract with no fields; it is written as seat subtype 3.
 */
using System;
using ProtoBuf;

namespace RentaBex.WelviNor.Plugin.Domain.Players
{
    [Serializable]
    [ProtoContract]
    public class RobotPlayerSeat : IPlayerSeat
    {
    }
}
