/*
 * Records placing a meeple as a protobuf-serializable event. It carries the owner, the acting
 * player, a point, the meeple kind, the tile and the creation time.
 */
using System;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;


namespace RentaBex.WelviNor.Allalor.Domain.GameState.Events
{
	[Serializable]
    [ProtoContract]
    public class PlaceMeepleEvent : IEvent
    {
        #region implemented abstract members of Event

        [ProtoMember(1)]
        public int PlayerLocalID { get; set; }

        [ProtoMember(2)]
        public int PlayedByLocalID { get; set; }

        [ProtoMember(3)]
        public long Time { get; set; }

        #endregion

        /// <summary>
        /// X and Y are floats, while PlaceTileEvent places tiles at integer grid positions.
        /// </summary>
        [ProtoMember(4)]
        public float X;

        [ProtoMember(5)]
        public float Y;

        [ProtoMember(6)]
        public int MeepleType;

        [ProtoMember(7)]
        public int TileID;

		public PlaceMeepleEvent()
		{
		}

        /// <summary>
        /// Arguments come as position, then meeple type, then tile. TakeBackMeepleEvent takes tile
        /// and type before position, so keep the two apart when building either.
        /// </summary>
        public PlaceMeepleEvent(int aPlayerLocalID, int aPlayedByLocalID, float aX, float aY, int aMeepleType, int aTileID)
        {
            PlayerLocalID = aPlayerLocalID;
            PlayedByLocalID = aPlayedByLocalID;
            Time = DateTime.Now.Ticks;
            X = aX;
            Y = aY;
            MeepleType = aMeepleType;
            TileID = aTileID;
        }
	}
}
