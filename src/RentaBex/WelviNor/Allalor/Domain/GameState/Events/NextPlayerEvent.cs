/*
 * Records a turn handover as a protobuf-serializable event: who plays next, who played last, and
 * when the event was created.
 */
using System;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Allalor.Domain.GameState.Events
{
	[Serializable]
    [ProtoContract]
	public class NextPlayerEvent : IEvent
	{
		#region implemented abstract members of Event

        [ProtoMember(1)]
		public int PlayerLocalID {get;set;}

        [ProtoMember(2)]
        public int LastPlayerPlayedByLocalID { get; set;}

        [ProtoMember(3)]
		public long Time{get;set;}

        #endregion

        public NextPlayerEvent()
        {

        }
        
		public NextPlayerEvent(int aPlayerLocalID, int aLastPlayerPlayedByLocalID)
		{
			PlayerLocalID = aPlayerLocalID;
            LastPlayerPlayedByLocalID = aLastPlayerPlayedByLocalID;
            // Ticks of local time, counted in 100-nanosecond units; the parameterless constructor
            // leaves Time at 0.
            Time = DateTime.Now.Ticks;
		}
	}
}
