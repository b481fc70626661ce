/*
 * Records a tile placement as a protobuf-serializable event: owner, acting player, integer grid
 * position, rotation and creation time.
 */
using System;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;


namespace RentaBex.WelviNor.Allalor.Domain.GameState.Events
{
	[Serializable]
    [ProtoContract]
	public class PlaceTileEvent : IEvent
	{
		#region implemented abstract members of Event

        /// <summary>
        /// Tag numbers identify each member on the wire. Changing or reusing one breaks the reading
        /// of data that was already serialized.
        /// </summary>
        [ProtoMember(1)]
		public int PlayerLocalID {get;set;}

        [ProtoMember(2)]
        public int PlayedByLocalID { get; set; }

        [ProtoMember(3)]
		public long Time{get;set;}

        #endregion

		[ProtoMember(4)]
		public int PosX;

		[ProtoMember(5)]
		public int PosY;

		[ProtoMember(6)]
		public int Rotation;

		public PlaceTileEvent()
		{
		}

		public PlaceTileEvent(int aPlayerLocalID, int aPlayedByLocalID, int aPosX, int aPosY, int aRotation)
		{
			PlayerLocalID = aPlayerLocalID;
			PlayedByLocalID = aPlayedByLocalID;
			Time = DateTime.Now.Ticks;
			PosX = aPosX;
			PosY = aPosY;
			Rotation = aRotation;
		}
	}
}
