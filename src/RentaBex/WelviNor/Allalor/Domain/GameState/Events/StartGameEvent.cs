/*
 * Carries the setup of a new game as a protobuf-serializable event: expansion and option codes, a
 * tile list, and per-player lists of local ids, web ids, types, names and order. Nothing here
 * checks that the per-player lists have equal lengths.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;


namespace RentaBex.WelviNor.Allalor.Domain.GameState.Events
{
	[Serializable]
    [ProtoContract]
    public class StartGameEvent : IEvent
    {
        #region implemented abstract members of Event

        [ProtoMember(1)]
        public int PlayerLocalID { get; set; }

        [ProtoMember(2)]
        public long Time{ get; set; }

        #endregion

        [ProtoMember(3)]
        public int Expansion;

        [ProtoMember(4)]
        public int Option;

        /// <summary>
        /// The lists start empty, so an event that is default-built, or deserialized without these
        /// fields, holds empty lists rather than null.
        /// </summary>
        [ProtoMember(5)]
        public List<int> TileList = new List<int>();

        /// <summary>
        /// This is distinct from the PlayerLocalID property above; the two names differ only in
        /// case.
        /// </summary>
        [ProtoMember(6)]
        public List<int> PlayerLocalId = new List<int>();

        [ProtoMember(7)]
        public List<int> PlayerWWWId = new List<int>();

        [ProtoMember(8)]
        public List<int> PlayerType = new List<int>();

        [ProtoMember(9)]
        public List<String> PlayerName = new List<String>();

        [ProtoMember(10)]
        public List<int> PlayerOrder = new List<int>(); 

        public StartGameEvent()
        {

        }

        public StartGameEvent(int aPlayerLocalID, int aExpansion, int aOption, List<int> aTileList, List<int> aPlayerLocalId, List<int> aPlayerWWWId, List<int> aPlayerType, List<String> aPlayerName, List<int> aPlayerOrder)
        {
            this.Time = DateTime.Now.Ticks;
            this.PlayerLocalID = aPlayerLocalID;
            Expansion = aExpansion;
            Option = aOption;
            // The caller's lists are stored, not copied, so later changes to them show in the
            // event. Passing null replaces the empty default.
            TileList = aTileList;
            PlayerLocalId = aPlayerLocalId;
            PlayerWWWId = aPlayerWWWId;
            PlayerType = aPlayerType;
            PlayerName = aPlayerName;
            PlayerOrder = aPlayerOrder;
        }

	}
}
