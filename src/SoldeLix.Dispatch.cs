/*
 * Dispatches protobuf reads and writes by the key that the knownTypes table gives each type. The
 * game's events, seats and message are coded field by field, and keys in the table that no case
 * names go to a runtime model. A base writes a field whose number names the derived type and nests
 * the derived fields inside it as a length-delimited sub-item; its reader reverses this. Each
 * Write must keep the same field numbers and wire types as the Read of its type. A value equal to
 * its default is left off the wire, so a reader sees it only as an absent field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using AsyncTypes = com.zenmerix.@async;
using SeatTypes = RentaBex.WelviNor.Plugin.Domain.Players;
using PluginMessageTypes = RentaBex.WelviNor.Plugin.Domain.Message;
using PluginGameStateTypes = RentaBex.WelviNor.Plugin.Domain.GameState;
using GameEventTypes = RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using GameMessageTypes = RentaBex.WelviNor.Allalor.Domain.Message;

public sealed partial class SoldeLix : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// The table's types that have no Read/Write of their own (the server protocol, com.zenmerix) are
    /// handed on to this model, which serializes them from their ProtoContract attributes.
    /// </summary>
    private static readonly RuntimeTypeModel s_RuntimeModel = TypeModel.Create();

    /// <summary>
    /// Maps each key back to its type. It is built once by GetKeyType from knownTypes, then reused
    /// by every instance.
    /// </summary>
    private static Type[] s_KeyTypes;

    /// <summary>
    /// The events, seats and game message are keyed by their base's slot (210, 207, 208), so
    /// writing one always goes through its base and carries the subtype field.
    /// </summary>
    protected override int GetKeyImpl(Type type)
    {
        int key;
        // -1 is the base TypeModel's answer for a type this model does not know.
        return knownTypes.TryGetValue(type, out key) ? key : -1;
    }

    /// <summary>
    /// Keys 0 to 10 are the derived types in table order (three seats, the game message, seven
    /// events). The table maps each of them to its base's key, so only their base reaches them.
    /// </summary>
    protected override void Serialize(int key, object value, global::ProtoBuf.ProtoWriter dest)
    {
        // The named cases take priority over the range check below, so a key named here never
        // reaches the runtime model, even though it lies inside the table's range.
        switch (key)
        {
            // Seats carry no fields. WriteEmpty only checks that the value is exactly the seat
            // type, and nothing is written to dest.
            case 0: WriteEmpty((SeatTypes.DistantPlayerSeat)value); return;
            case 1: WriteEmpty((SeatTypes.LocalPlayerSeat)value); return;
            case 2: WriteEmpty((SeatTypes.RobotPlayerSeat)value); return;
            case 3: Write((GameMessageTypes.Message)value, dest); return;
            case 4: Write((GameEventTypes.TakeBackMeepleEvent)value, dest); return;
            case 5: Write((GameEventTypes.PickedColorEvent)value, dest); return;
            case 6: Write((GameEventTypes.StartGameEvent)value, dest); return;
            case 7: Write((GameEventTypes.NextPlayerEvent)value, dest); return;
            case 8: Write((GameEventTypes.PlaceTileEvent)value, dest); return;
            case 9: Write((GameEventTypes.PlaceMeepleEvent)value, dest); return;
            case 10: Write((GameEventTypes.VersionEvent)value, dest); return;
            // A base key writes the subtype field and nests the derived fields under it (see the
            // base Write overloads below).
            case 207: Write((SeatTypes.IPlayerSeat)value, dest); return;
            case 208: Write((PluginMessageTypes.IMessage)value, dest); return;
            case 209: WriteEmpty((PluginGameStateTypes.GameStateBase)value); return;
            case 210: Write((PluginGameStateTypes.IEvent)value, dest); return;
            // The message type on its own takes key 211. Inside a Message it is field 2 instead,
            // written by Write(Message).
            case 211: Write((GameMessageTypes.MessageType)value, dest); return;
        }
        // Keys from 11 up to knownTypes.Count - 1 with no case go to the runtime model. A key
        // outside that range, including -1, writes nothing and raises nothing.
        if (key > 10 && key < knownTypes.Count)
            WriteByRuntimeModel(GetKeyType(key), value, dest);
    }

    protected override object Deserialize(int key, object value, global::ProtoBuf.ProtoReader source)
    {
        switch (key)
        {
            // Each reader returns the instance it filled. That is a new one when value was null or
            // of another type, so callers must use the result, not the argument.
            case 0: return ReadEmpty((SeatTypes.DistantPlayerSeat)value, source);
            case 1: return ReadEmpty((SeatTypes.LocalPlayerSeat)value, source);
            case 2: return ReadEmpty((SeatTypes.RobotPlayerSeat)value, source);
            case 3: return Read((GameMessageTypes.Message)value, source);
            case 4: return Read((GameEventTypes.TakeBackMeepleEvent)value, source);
            case 5: return Read((GameEventTypes.PickedColorEvent)value, source);
            case 6: return Read((GameEventTypes.StartGameEvent)value, source);
            case 7: return Read((GameEventTypes.NextPlayerEvent)value, source);
            case 8: return Read((GameEventTypes.PlaceTileEvent)value, source);
            case 9: return Read((GameEventTypes.PlaceMeepleEvent)value, source);
            case 10: return Read((GameEventTypes.VersionEvent)value, source);
            case 207: return Read((SeatTypes.IPlayerSeat)value, source);
            case 208: return Read((PluginMessageTypes.IMessage)value, source);
            case 209: return ReadEmpty((PluginGameStateTypes.GameStateBase)value, source);
            case 210: return Read((PluginGameStateTypes.IEvent)value, source);
            // _211 unboxes value first, because it arrives as an object and may be null.
            case 211: return _211(value, source);
            case 223: return _223(value, source);
            case 224: return _224(value, source);
            case 226: return _226(value, source);
            case 227: return _227(value, source);
            case 228: return _228(value, source);
            case 229: return _229(value, source);
            case 230: return _230(value, source);
            case 231: return _231(value, source);
            case 232: return _232(value, source);
            case 234: return _234(value, source);
            case 236: return _236(value, source);
            case 237: return _237(value, source);
            case 239: return _239(value, source);
            case 240: return _240(value, source);
        }
        // A key with no case inside the range goes to the runtime model.
        if (key > 10 && key < knownTypes.Count)
            return ReadByRuntimeModel(GetKeyType(key), value, source);
        // Outside the range the read yields null and consumes nothing from source.
        return null;
    }

    private static Type GetKeyType(int key)
    {
        // The cache is built on the first lookup and never rebuilt, so later changes to knownTypes
        // would not reach it. Every key in the table must be below knownTypes.Count, or the
        // indexed store below throws.
        if (s_KeyTypes == null)
        {
            // A base is added to the table after its derived types, so it keeps the shared slot.
            Type[] types = new Type[knownTypes.Count];
            // When two types share a key, the type enumerated last holds the slot.
            foreach (KeyValuePair<Type, int> pair in knownTypes)
                types[pair.Value] = pair.Key;
            s_KeyTypes = types;
        }
        // Both callers check key < knownTypes.Count first, so the index is inside the array.
        return s_KeyTypes[key];
    }

    /// <summary>
    /// An enum is written as field 1, like Write(MessageType). A message is serialized by the
    /// runtime model and its bytes copied in through an extension buffer.
    /// </summary>
    private static void WriteByRuntimeModel(Type type, object value, global::ProtoBuf.ProtoWriter dest)
    {
        // Convert.ToInt32 accepts any integral underlying type. An enum value outside the Int32
        // range throws an OverflowException.
        if (type.IsEnum)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(Convert.ToInt32(value), dest);
            return;
        }
        // The buffer collects the runtime model's bytes. AppendExtensionData then copies them into
        // dest unchanged, with no header or length around them, so they become the current item's
        // own fields.
        SoldeLixFieldBuffer fields = new SoldeLixFieldBuffer();
        IExtension extension = ((IExtensible)fields).GetExtensionObject(true);
        Stream stream = extension.BeginAppend();
        s_RuntimeModel.Serialize(stream, value);
        // Passing true to EndAppend commits the appended bytes to the buffer.
        extension.EndAppend(stream, true);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(fields, dest);
    }

    /// <summary>
    /// The reverse of WriteByRuntimeModel: the message's remaining fields are gathered raw, then
    /// read by the runtime model into the given instance.
    /// </summary>
    private static object ReadByRuntimeModel(Type type, object value, global::ProtoBuf.ProtoReader source)
    {
        // An enum is read from the current field's varint, with no field loop, and Enum.ToObject
        // boxes it back into its own type.
        if (type.IsEnum)
            return Enum.ToObject(type, source.ReadInt32());
        SoldeLixFieldBuffer fields = new SoldeLixFieldBuffer();
        // Every remaining field of the current item is copied raw into the buffer, whatever its
        // number. The loop ends when ReadFieldHeader reports the end of the item.
        while (source.ReadFieldHeader() > 0)
            source.AppendExtensionData(fields);
        IExtension extension = ((IExtensible)fields).GetExtensionObject(true);
        Stream stream = extension.BeginQuery();
        // The runtime model fills value when it is not null and otherwise creates an instance of
        // type. Its result replaces value.
        value = s_RuntimeModel.Deserialize(stream, value, type);
        extension.EndQuery(stream);
        return value;
    }

    internal static object _211(object value, ProtoReader reader)
    {
        // A null value becomes the enum's default, the member numbered 0, before the number is
        // read.
        var current = value != null ? (GameMessageTypes.MessageType)value : default(GameMessageTypes.MessageType);
        return Read(current, reader);
    }

    /// <summary>
    /// The subtype field of each base names its derived class: events 1 to 7, seats 1 to 3 and the
    /// game message 1, in table order. The shipped numbers are not known; these were chosen here.
    /// </summary>
    private static void Write(PluginGameStateTypes.IEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        // A null value fails every is check and falls into the else branch, where value.GetType()
        // throws a NullReferenceException.
        int tag;
        if (value is GameEventTypes.TakeBackMeepleEvent) tag = 1;
        else if (value is GameEventTypes.PickedColorEvent) tag = 2;
        else if (value is GameEventTypes.StartGameEvent) tag = 3;
        else if (value is GameEventTypes.NextPlayerEvent) tag = 4;
        else if (value is GameEventTypes.PlaceTileEvent) tag = 5;
        else if (value is GameEventTypes.PlaceMeepleEvent) tag = 6;
        else if (value is GameEventTypes.VersionEvent) tag = 7;
        else
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PluginGameStateTypes.IEvent), value.GetType());
            // This return keeps tag definitely assigned for the code after the branch. It only
            // runs if ThrowUnexpectedSubtype comes back without throwing.
            return;
        }
        // WireType.String makes the subtype field length-delimited. StartSubItem and EndSubItem
        // frame the derived fields and fill in their length. For example, a VersionEvent whose
        // only non-default value is Number 2 becomes field 7 wrapping field 2: the bytes 3A 02 10
        // 02.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(tag, global::ProtoBuf.WireType.String, dest);
        SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
        switch (tag)
        {
            case 1: Write((GameEventTypes.TakeBackMeepleEvent)value, dest); break;
            case 2: Write((GameEventTypes.PickedColorEvent)value, dest); break;
            case 3: Write((GameEventTypes.StartGameEvent)value, dest); break;
            case 4: Write((GameEventTypes.NextPlayerEvent)value, dest); break;
            case 5: Write((GameEventTypes.PlaceTileEvent)value, dest); break;
            case 6: Write((GameEventTypes.PlaceMeepleEvent)value, dest); break;
            case 7: Write((GameEventTypes.VersionEvent)value, dest); break;
        }
        // Every StartSubItem needs a matching EndSubItem with its own token, even when the derived
        // writer wrote nothing.
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    private static PluginGameStateTypes.IEvent Read(PluginGameStateTypes.IEvent value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        // Each pass reads one subtype field. If the bytes hold several, each later field is read
        // into whatever the earlier one returned, and the last one decides the result.
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            // A field number that names no event subtype is skipped instead of failing the read.
            if (num2 < 1 || num2 > 7)
            {
                source.SkipField();
                continue;
            }
            // StartSubItem limits the derived reader to this field's length, so that reader's own
            // loop stops at the field's end.
            SubItemToken token = ProtoReader.StartSubItem(source);
            switch (num2)
            {
                // The as cast yields null when value is a different subtype. The derived reader
                // then creates a fresh event rather than filling the wrong one.
                case 1: value = Read(value as GameEventTypes.TakeBackMeepleEvent, source); break;
                case 2: value = Read(value as GameEventTypes.PickedColorEvent, source); break;
                case 3: value = Read(value as GameEventTypes.StartGameEvent, source); break;
                case 4: value = Read(value as GameEventTypes.NextPlayerEvent, source); break;
                case 5: value = Read(value as GameEventTypes.PlaceTileEvent, source); break;
                case 6: value = Read(value as GameEventTypes.PlaceMeepleEvent, source); break;
                case 7: value = Read(value as GameEventTypes.VersionEvent, source); break;
            }
            ProtoReader.EndSubItem(token, source);
        }
        // With no subtype field at all, the incoming value is returned unchanged, which may be
        // null.
        return value;
    }

    private static void Write(SeatTypes.IPlayerSeat value, global::ProtoBuf.ProtoWriter dest)
    {
        int tag;
        if (value is SeatTypes.DistantPlayerSeat) tag = 1;
        else if (value is SeatTypes.LocalPlayerSeat) tag = 2;
        else if (value is SeatTypes.RobotPlayerSeat) tag = 3;
        else
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SeatTypes.IPlayerSeat), value.GetType());
            return;
        }
        // Seats have no fields, so each seat is a header followed by length zero. A
        // RobotPlayerSeat, for example, is the two bytes 1A 00.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(tag, global::ProtoBuf.WireType.String, dest);
        SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
        switch (tag)
        {
            case 1: WriteEmpty((SeatTypes.DistantPlayerSeat)value); break;
            case 2: WriteEmpty((SeatTypes.LocalPlayerSeat)value); break;
            case 3: WriteEmpty((SeatTypes.RobotPlayerSeat)value); break;
        }
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    private static SeatTypes.IPlayerSeat Read(SeatTypes.IPlayerSeat value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            // Numbers outside 1 to 3 are skipped, as in the event reader.
            if (num2 < 1 || num2 > 3)
            {
                source.SkipField();
                continue;
            }
            SubItemToken token = ProtoReader.StartSubItem(source);
            switch (num2)
            {
                // ReadEmpty creates a new seat when the cast yields null. A seat of another kind
                // is therefore replaced, never changed in place.
                case 1: value = ReadEmpty(value as SeatTypes.DistantPlayerSeat, source); break;
                case 2: value = ReadEmpty(value as SeatTypes.LocalPlayerSeat, source); break;
                case 3: value = ReadEmpty(value as SeatTypes.RobotPlayerSeat, source); break;
            }
            ProtoReader.EndSubItem(token, source);
        }
        return value;
    }

    private static void Write(PluginMessageTypes.IMessage value, global::ProtoBuf.ProtoWriter dest)
    {
        int tag;
        // Message is the only subtype of the game message base, and it is written as field 1.
        if (value is GameMessageTypes.Message) tag = 1;
        else
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PluginMessageTypes.IMessage), value.GetType());
            return;
        }
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(tag, global::ProtoBuf.WireType.String, dest);
        SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
        switch (tag)
        {
            case 1: Write((GameMessageTypes.Message)value, dest); break;
        }
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    private static PluginMessageTypes.IMessage Read(PluginMessageTypes.IMessage value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            // Only field 1 holds a message; any other field is skipped.
            if (num2 != 1)
            {
                source.SkipField();
                continue;
            }
            SubItemToken token = ProtoReader.StartSubItem(source);
            switch (num2)
            {
                // The as cast turns a non-Message value into null, and the Message reader then
                // creates a new one.
                case 1: value = Read(value as GameMessageTypes.Message, source); break;
            }
            ProtoReader.EndSubItem(token, source);
        }
        return value;
    }

    /// <summary>
    /// Writes a contract that has no fields of its own (the seats, the game state base): nothing but
    /// the check that it is no subtype.
    /// </summary>
    private static void WriteEmpty<T>(T value)
    {
        // The check is an exact type match, so a class derived from T is refused. A null value
        // throws a NullReferenceException at GetType.
        if (value.GetType() != typeof(T))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(T), value.GetType());
        }
    }

    /// <summary>
    /// Reads a contract that has no fields of its own, skipping whatever fields the bytes hold.
    /// </summary>
    private static T ReadEmpty<T>(T value, global::ProtoBuf.ProtoReader source) where T : class, new()
    {
        while (source.ReadFieldHeader() > 0)
        {
            // The instance is created at the first field and registered with the reader through
            // NoteObject before that field is skipped.
            if (value == null) ProtoReader.NoteObject(value = new T(), source);
            source.SkipField();
        }
        // An item with no fields still produces an instance, so ReadEmpty never returns null.
        if (value == null)
            ProtoReader.NoteObject(value = new T(), source);
        return value;
    }

    /// <summary>
    /// Writes the game Message: the state snapshot as sub-message 1, the message type as field 2.
    /// </summary>
    private static void Write(GameMessageTypes.Message value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(GameMessageTypes.Message))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GameMessageTypes.Message), value.GetType());
        }
        PluginGameStateTypes.GameStateBase state = value.GameState;
        // A null GameState writes no field 1. A reader then leaves the message's GameState as it
        // already was.
        if (state != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(state, dest);
            // The snapshot has no fields of its own, so this field is an empty sub-item: the bytes
            // 0A 00.
            WriteEmpty(state);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        GameMessageTypes.MessageType type = value.MessageType;
        // The type numbered 0 is left off. Reading a message without field 2 keeps MessageType as
        // it was, which is 0 for a new message.
        if (type != default(GameMessageTypes.MessageType))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // For example, a type numbered 3 is written as the bytes 10 03.
            global::ProtoBuf.ProtoWriter.WriteInt32((int)type, dest);
        }
    }

    private static GameMessageTypes.Message Read(GameMessageTypes.Message value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            // The message is created at the first field of any number, so a message holding only
            // unknown fields still comes back non-null.
            if (value == null) ProtoReader.NoteObject(value = new GameMessageTypes.Message(), source);
            switch (num2)
            {
                case 1:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Field 1 is framed as a sub-item, and ReadEmpty skips everything inside
                        // it. A field 1 that is present therefore always leaves a non-null
                        // GameState.
                        value.GameState = ReadEmpty(value.GameState, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    // Field 2 holds the bare number, which is read with no nested header.
                    value.MessageType = Read(value.MessageType, source);
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty item still yields a new message, so this reader never returns null.
        if (value == null)
            ProtoReader.NoteObject(value = new GameMessageTypes.Message(), source);
        return value;
    }

    /// <summary>
    /// A bare MessageType is written as field 1; inside a Message the field's own header is used.
    /// </summary>
    private static void Write(GameMessageTypes.MessageType value, global::ProtoBuf.ProtoWriter dest)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// The enum readers take the number as it is. protobuf-net 2.4.4 passes enum numbers through,
    /// so a number with no member is cast, not rejected, as the runtime model does.
    /// </summary>
    private static GameMessageTypes.MessageType Read(GameMessageTypes.MessageType value, global::ProtoBuf.ProtoReader source)
    {
        return (GameMessageTypes.MessageType)source.ReadInt32();
    }

    /// <summary>
    /// Each of these readers ignores the incoming value and casts the current field's varint to its
    /// enum.
    /// </summary>
    private static AsyncTypes.AsyncConnectionErrorRequest.ConnectionError Read(AsyncTypes.AsyncConnectionErrorRequest.ConnectionError value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.AsyncConnectionErrorRequest.ConnectionError)source.ReadInt32();
    }

    private static AsyncTypes.PlayerTimeoutRequest.PlayerStatus Read(AsyncTypes.PlayerTimeoutRequest.PlayerStatus value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.PlayerTimeoutRequest.PlayerStatus)source.ReadInt32();
    }

    private static AsyncTypes.AsyncBuddyManagementRequest.Operation Read(AsyncTypes.AsyncBuddyManagementRequest.Operation value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.AsyncBuddyManagementRequest.Operation)source.ReadInt32();
    }

    private static AsyncTypes.LobbyJoinDeniedRequest.JoinError Read(AsyncTypes.LobbyJoinDeniedRequest.JoinError value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.LobbyJoinDeniedRequest.JoinError)source.ReadInt32();
    }

    private static AsyncTypes.AsyncIgnoreManagementRequest.Operation Read(AsyncTypes.AsyncIgnoreManagementRequest.Operation value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.AsyncIgnoreManagementRequest.Operation)source.ReadInt32();
    }

    private static AsyncTypes.GameObservedRequest.Status Read(AsyncTypes.GameObservedRequest.Status value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.GameObservedRequest.Status)source.ReadInt32();
    }

    private static AsyncTypes.GameNotification.Event Read(AsyncTypes.GameNotification.Event value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.GameNotification.Event)source.ReadInt32();
    }

    private static AsyncTypes.GameConfiguration.GameMode Read(AsyncTypes.GameConfiguration.GameMode value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.GameConfiguration.GameMode)source.ReadInt32();
    }

    private static AsyncTypes.GameConfiguration.Observers Read(AsyncTypes.GameConfiguration.Observers value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.GameConfiguration.Observers)source.ReadInt32();
    }

    private static AsyncTypes.TableRequest.Type Read(AsyncTypes.TableRequest.Type value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.TableRequest.Type)source.ReadInt32();
    }

    private static AsyncTypes.BuddyListRequest.Action Read(AsyncTypes.BuddyListRequest.Action value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.BuddyListRequest.Action)source.ReadInt32();
    }

    private static AsyncTypes.BuddyListRequest.Kind Read(AsyncTypes.BuddyListRequest.Kind value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.BuddyListRequest.Kind)source.ReadInt32();
    }

    private static AsyncTypes.AutomatchGameData.Requirement.Function Read(AsyncTypes.AutomatchGameData.Requirement.Function value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.AutomatchGameData.Requirement.Function)source.ReadInt32();
    }

    private static AsyncTypes.AutomatchGameData.Requirement.Type Read(AsyncTypes.AutomatchGameData.Requirement.Type value, global::ProtoBuf.ProtoReader source)
    {
        return (AsyncTypes.AutomatchGameData.Requirement.Type)source.ReadInt32();
    }

    /// <summary>
    /// Writes a TakeBackMeepleEvent as fields 1 to 7. X and Y are floats, written as Fixed32 (four
    /// bytes each), like every float here.
    /// </summary>
    private static void Write(RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        // Exact type only: a subclass of the event is refused.
        if (value.GetType() != typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent), value.GetType());
        }
        int num = value.PlayerLocalID;
        // Each field is written only when it differs from its type's default, which is 0 for the
        // ints, 0L for Time and 0f for the floats.
        if (num != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // As in protobuf for any negative int32, a negative value here is written as a
            // ten-byte varint.
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        int num2 = value.PlayedByLocalID;
        if (num2 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        long num3 = value.Time;
        // Time goes through WriteInt64, so values beyond the Int32 range are kept intact.
        if (num3 != global::System.Convert.ToInt64(default(global::System.Int64)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num3, dest);
        }
        int num4 = value.TileKey;
        if (num4 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
        }
        int num5 = value.MeepleType;
        if (num5 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
        }
        float num6 = value.X;
        // -0f compares equal to 0f and is left off like zero. NaN never equals 0f, so it is
        // written.
        if (num6 != global::System.Convert.ToSingle(default(global::System.Single)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, dest);
            // For example, X = 1.5 becomes header 35 followed by the four little-endian bytes 00
            // 00 C0 3F.
            global::ProtoBuf.ProtoWriter.WriteSingle(num6, dest);
        }
        float num7 = value.Y;
        if (num7 != global::System.Convert.ToSingle(default(global::System.Single)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(num7, dest);
        }
    }

    /// <summary>
    /// Writes a PlaceMeepleEvent as fields 1 to 7. Unlike TakeBackMeepleEvent, X and Y are fields 4
    /// and 5 here.
    /// </summary>
    private static void Write(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent), value.GetType());
        }
        int num = value.PlayerLocalID;
        if (num != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        int num2 = value.PlayedByLocalID;
        if (num2 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        long num3 = value.Time;
        if (num3 != global::System.Convert.ToInt64(default(global::System.Int64)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num3, dest);
        }
        float num4 = value.X;
        if (num4 != global::System.Convert.ToSingle(default(global::System.Single)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(num4, dest);
        }
        float num5 = value.Y;
        if (num5 != global::System.Convert.ToSingle(default(global::System.Single)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(num5, dest);
        }
        // Here MeepleType is field 6 and TileID field 7, whereas TakeBackMeepleEvent uses field 4
        // for TileKey and field 5 for MeepleType. The two numberings must each stay matched with
        // their own reader.
        int num6 = value.MeepleType;
        if (num6 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
        }
        int num7 = value.TileID;
        if (num7 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num7, dest);
        }
    }

    /// <summary>
    /// Reads a PlaceMeepleEvent, fields 4 and 5 as floats in step with Write above.
    /// </summary>
    private static RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent Read(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        // Fields may come in any order. Each case creates the event the first time one is needed
        // and registers it with the reader before assigning the value.
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            switch (num2)
            {
                case 1:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PlayerLocalID = tmp;
                    }
                    break;
                case 2:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PlayedByLocalID = tmp;
                    }
                    break;
                case 3:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent(), source);
                        long tmp = source.ReadInt64();
                        value.Time = tmp;
                    }
                    break;
                case 4:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent(), source);
                        // ReadSingle takes the Fixed32 value that Write produces for X and Y.
                        float tmp = source.ReadSingle();
                        value.X = tmp;
                    }
                    break;
                case 5:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent(), source);
                        float tmp = source.ReadSingle();
                        value.Y = tmp;
                    }
                    break;
                case 6:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent(), source);
                        int tmp = source.ReadInt32();
                        value.MeepleType = tmp;
                    }
                    break;
                case 7:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent(), source);
                        int tmp = source.ReadInt32();
                        value.TileID = tmp;
                    }
                    break;
                // An unknown field number still creates the event before the field is skipped.
                default:
                    {
                        if (value == null)
                            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent(), source);
                        source.SkipField();
                    }
                    break;
            }
        }
        // An event with no fields is still created here; Write produces exactly that when every
        // value is its default.
        if (value == null)
            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceMeepleEvent(), source);
        return value;
    }

    /// <summary>
    /// Writes a VersionEvent. Number is field 2 and Time field 3.
    /// </summary>
    private static void Write(RentaBex.WelviNor.Allalor.Domain.GameState.Events.VersionEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.VersionEvent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.VersionEvent), value.GetType());
        }
        // PlayerLocalID is field 1, as in the other events shown here.
        int num = value.PlayerLocalID;
        if (num != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        int num2 = value.Number;
        if (num2 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        long num3 = value.Time;
        if (num3 != global::System.Convert.ToInt64(default(global::System.Int64)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num3, dest);
        }
    }

    /// <summary>
    /// Reads a VersionEvent, numbered as in Write above.
    /// </summary>
    private static RentaBex.WelviNor.Allalor.Domain.GameState.Events.VersionEvent Read(RentaBex.WelviNor.Allalor.Domain.GameState.Events.VersionEvent value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        // This is the same loop as in the PlaceMeepleEvent reader, with three known fields.
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            switch (num2)
            {
                case 1:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.VersionEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PlayerLocalID = tmp;
                    }
                    break;
                case 2:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.VersionEvent(), source);
                        int tmp = source.ReadInt32();
                        value.Number = tmp;
                    }
                    break;
                case 3:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.VersionEvent(), source);
                        long tmp = source.ReadInt64();
                        value.Time = tmp;
                    }
                    break;
                default:
                    {
                        if (value == null)
                            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.VersionEvent(), source);
                        source.SkipField();
                    }
                    break;
            }
        }
        // As in the other readers, empty input still yields a new event, so the result is never
        // null.
        if (value == null)
            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.VersionEvent(), source);
        return value;
    }
}
