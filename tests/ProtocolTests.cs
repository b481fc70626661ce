/*
 * Tests that game events, game messages, network packets and enums survive a protobuf round trip
 * through a SoldeLix model. Write serializes a value into a byte array and Read deserializes bytes
 * as a requested type, so each test can read back through a base type or interface.
 * AssertSameMembers then compares the two objects member by member through reflection. Each test
 * builds its own model, so no state is shared between them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using com.zenmerix;
using com.zenmerix.async;
using ProtoBuf.Meta;
using RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using RentaBex.WelviNor.Plugin.Domain.Message;
using Xunit;
using GameMessage = RentaBex.WelviNor.Allalor.Domain.Message.Message;
using GameMessageType = RentaBex.WelviNor.Allalor.Domain.Message.MessageType;

public class ProtocolTests
{
    private static byte[] Write(TypeModel model, object value)
    {
        MemoryStream stream = new MemoryStream();
        model.Serialize(stream, value);
        return stream.ToArray();
    }

    private static object Read(TypeModel model, byte[] bytes, Type type)
    {
        return model.Deserialize(new MemoryStream(bytes), null, type);
    }

    /// <summary>
    /// The types must match before the members are compared, so a subtype read back as some other
    /// IEvent fails here and not on a missing member.
    /// </summary>
    private static void AssertSameMembers(object expected, object actual)
    {
        Assert.Equal(expected.GetType(), actual.GetType());
        // GetFields and GetProperties without binding flags return public members only. List
        // members such as TileList go through xUnit's Assert.Equal, which compares collections
        // element by element, so both order and content must survive.
        foreach (FieldInfo field in expected.GetType().GetFields())
            Assert.Equal(field.GetValue(expected), field.GetValue(actual));
        foreach (PropertyInfo property in expected.GetType().GetProperties())
            Assert.Equal(property.GetValue(expected), property.GetValue(actual));
    }

    [Fact]
    public void EventsAndGameMessageReadBackFieldForField()
    {
        SoldeLix model = new SoldeLix();
        StartGameEvent start = new StartGameEvent { PlayerLocalID = 1, Time = 99, Expansion = 5, Option = 2 };
        start.TileList.AddRange(new[] { 3, 1, 4 });
        start.PlayerLocalId.AddRange(new[] { 1, 2 });
        start.PlayerWWWId.AddRange(new[] { 700, 800 });
        start.PlayerType.AddRange(new[] { 0, 2 });
        start.PlayerName.AddRange(new[] { "Ann", "Bob" });
        start.PlayerOrder.AddRange(new[] { 2, 1 });
        IEvent[] events =
        {
            new TakeBackMeepleEvent(1, 2, 17, 3, 0.25f, -1.5f),
            new PickedColorEvent { PlayerLocalID = 2, Time = 12345, Color = 4 },
            start,
            new NextPlayerEvent { PlayerLocalID = 3, LastPlayerPlayedByLocalID = 2, Time = 7 },
            new PlaceTileEvent { PlayerLocalID = 1, PlayedByLocalID = 1, Time = 8, PosX = -3, PosY = 4, Rotation = 3 },
            new PlaceMeepleEvent(2, 2, 0.5f, 0.75f, 1, 42),
            new VersionEvent(3) { PlayerLocalID = 1, Time = 9 },
        };
        foreach (IEvent evt in events)
            AssertSameMembers(evt, Read(model, Write(model, evt), typeof(IEvent)));

        GameMessage message = new GameMessage(new GameStateBase(), GameMessageType.Response);
        // The message is read back through IMessage, so only its type and the presence of a game
        // state are checked, not their members.
        GameMessage back = (GameMessage)Read(model, Write(model, message), typeof(IMessage));
        Assert.NotNull(back.GameState);
        Assert.Equal(GameMessageType.Response, back.MessageType);
    }

    [Fact]
    public void PacketWithRequestAndNestedDtoReadsBackEqual()
    {
        SoldeLix model = new SoldeLix();
        StatusReport report = new StatusReport { game_id = 42, status = GameStatus.TERMINATED };
        report.players.Add(new Player { id = 7, name = "Ann" });
        // A negative remaining value checks that the sign of a nested field survives the round
        // trip.
        report.clock.Add(new StatusReport.PlayerClock { player_id = 7, clock = new GameClock { remaining = -5 } });
        report.forfeiters.Add(7);
        // @private is C#'s escape for a member named private.
        report.configuration = new GameConfiguration { timeout = 86400, rated = true, @private = true, data = new byte[] { 1, 2 } };
        Packet packet = new Packet { id = 3, payload = new com.zenmerix.async.Message { request_number = 11 } };
        packet.payload.game_observed_request = new GameObservedRequest { game_id = 42, status = GameObservedRequest.Status.GAME_OVER, game_status = report };

        byte[] bytes = Write(model, packet);
        Packet back = (Packet)Read(model, bytes, typeof(Packet));

        // Writing the packet that was read back must give the original bytes exactly, which would
        // fail if any field were dropped or reordered on reading.
        Assert.Equal(bytes, Write(model, back));
        // A model from TypeModel.Create must write the same bytes as SoldeLix, so the two models
        // agree on this packet's layout.
        Assert.Equal(Write(TypeModel.Create(), packet), bytes);
        StatusReport backReport = back.payload.game_observed_request.game_status;
        Assert.Equal(GameStatus.TERMINATED, backReport.status);
        Assert.Equal("Ann", backReport.players[0].name);
        Assert.Equal(-5, backReport.clock[0].clock.remaining);
        Assert.True(backReport.configuration.@private);
    }

    [Fact]
    public void UnknownFieldsAreSkipped()
    {
        // Field 9 (fixed32) beside the IEvent subtype field, then PickedColorEvent (subtype 2)
        // holding PlayerLocalID 5, an unknown varint field 15 and Color 3.
        byte[] bytes = { 0x4D, 1, 2, 3, 4, 0x12, 6, 0x08, 5, 0x78, 1, 0x18, 3 };

        PickedColorEvent evt = (PickedColorEvent)Read(new SoldeLix(), bytes, typeof(IEvent));

        Assert.Equal(5, evt.PlayerLocalID);
        Assert.Equal(3, evt.Color);
    }

    [Fact]
    public void EnumReadsBackThroughItsHandler()
    {
        SoldeLix model = new SoldeLix();
        // The enum is written as a top-level value rather than inside a message.
        byte[] bytes = Write(model, GameObservedRequest.Status.NOT_IN_LOBBY);

        Assert.Equal(GameObservedRequest.Status.NOT_IN_LOBBY, Read(model, bytes, typeof(GameObservedRequest.Status)));
    }
}
