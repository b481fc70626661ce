/*
 * Records a player's colour choice as a protobuf-serializable event stamped with its creation
 * time.
 */
using System;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;


namespace RentaBex.WelviNor.Allalor.Domain.GameState.Events
{
	[Serializable]
    [ProtoContract]
	public class PickedColorEvent : IEvent
	{
		#region implemented abstract members of Event

        [ProtoMember(1)]
		public int PlayerLocalID {get;set;}

        [ProtoMember(2)]
        public long Time{get;set;}

        #endregion

		/// <summary>
		/// Color is a public field rather than a property but is still carried under tag 3; the
		/// parameterless constructor leaves it at 0.
		/// </summary>
		[ProtoMember(3)]
		public int Color;

		public PickedColorEvent()
		{

		}

		public PickedColorEvent(int aPlayerLocalID, int aColor )
		{
			PlayerLocalID = aPlayerLocalID;
			Time = DateTime.Now.Ticks;
			Color = aColor;
		}
	}
}
