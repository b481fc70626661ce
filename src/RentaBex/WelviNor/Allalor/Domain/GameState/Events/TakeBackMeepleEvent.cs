/*
 * Records taking a meeple back as a protobuf-serializable event, with owner, acting player, tile
 * key, meeple kind, point and creation time.
 */
using System;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;


namespace RentaBex.WelviNor.Allalor.Domain.GameState.Events
{
	[Serializable]
    [ProtoContract]
	public class TakeBackMeepleEvent: IEvent
	{
		#region implemented abstract members of Event

        [ProtoMember(1)]
		public int PlayerLocalID {get;set;}

        [ProtoMember(2)]
        public int PlayedByLocalID { get; set; }

        [ProtoMember(3)]
		public long Time{get;set;}

        #endregion

        /// <summary>
        /// TileKey sits at tag 4 here, while PlaceMeepleEvent names its tile TileID at tag 7 and
        /// puts position first.
        /// </summary>
        [ProtoMember(4)]
        public int TileKey;

        [ProtoMember(5)]
        public int MeepleType;

        [ProtoMember(6)]
        public float X;

        [ProtoMember(7)]
        public float Y;

		public TakeBackMeepleEvent()
		{
		}

        /// <summary>
        /// The position comes last here, after the tile key and meeple type.
        /// </summary>
        public TakeBackMeepleEvent(int aPlayerLocalID, int aPlayedByLocalID, int aTileKey, int aMeepleType, float aX, float aY)
		{
			PlayerLocalID = aPlayerLocalID;
            PlayedByLocalID = aPlayedByLocalID;
			Time = DateTime.Now.Ticks;
			TileKey = aTileKey;
			MeepleType = aMeepleType;
            X = aX;
            Y = aY;
		}
	}
}
