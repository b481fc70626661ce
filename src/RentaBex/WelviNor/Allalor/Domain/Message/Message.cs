/*
 * Wraps a game state and a message kind so the pair can be serialized with protobuf.
 */
using ProtoBuf;
using System;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using RentaBex.WelviNor.Plugin.Domain.Message;

namespace RentaBex.WelviNor.Allalor.Domain.Message
{
    /// <summary>
    /// Members take default integer values, from GameStarted at 0 up to Response at 10, and
    /// protobuf writes those numbers. Reordering or inserting members changes the meaning of data
    /// that was already serialized.
    /// </summary>
    public enum MessageType
    { 
        GameStarted,
        PickYourColorNow,
        LoadGameNow,
        ColorPicked,
        PlayTile,
        PlayAction,
        UpdateGameState,
        YourTurn,
        GameEnded,
        Version,
        Response
    }

    [ProtoContract]
    public class Message: IMessage
    {
        [ProtoMember(1)]
        public GameStateBase GameState;
        [ProtoMember(2)]
        public MessageType MessageType;

        public Message()
        {
        }

        public Message(GameStateBase gameState, MessageType messageType)
        {
            this.GameState = gameState;
            this.MessageType = messageType;
           
        }
   }
}
