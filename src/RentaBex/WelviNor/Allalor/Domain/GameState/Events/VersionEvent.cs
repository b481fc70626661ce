/*
 * Carries a version number as a protobuf-serializable event.
 */
using System;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Allalor.Domain.GameState.Events
{
	[Serializable]
    [ProtoContract]
    public class VersionEvent : IEvent
    {
		#region implemented abstract members of Event

        [ProtoMember(1)]
		public int PlayerLocalID {get;set;}

        [ProtoMember(2)]
        public int Number { get; set; }

        [ProtoMember(3)]
        public long Time{get;set;}


        #endregion

        public VersionEvent()
        {

        }
        
		/// <summary>
		/// Only Number is set; PlayerLocalID and Time stay 0, unlike the other events, which stamp
		/// Time at construction.
		/// </summary>
		public VersionEvent(int aNumber)
		{
			Number = aNumber;
		}
	}
}
