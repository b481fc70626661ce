/*
 * Converts several game event types to and from the protobuf wire format by hand, as static Write
 * and Read pairs on a partial TypeModel subclass. PickedColorEvent, StartGameEvent,
 * NextPlayerEvent and PlaceTileEvent each have both a Write and a Read, and TakeBackMeepleEvent
 * has a Read here. Each Write checks the exact runtime type, then emits fields in ascending
 * field-number order, skipping any scalar equal to zero and giving every list element its own
 * header. Each Read loops over field headers until the reader reports zero, creates the target
 * lazily so that an instance passed in by the caller is filled in place, skips unknown field
 * numbers, and returns a new object for an empty message. Field numbers are fixed per type and
 * must match between each Write and its Read; Time, for instance, is field 2 for PickedColorEvent
 * and StartGameEvent but field 3 for the other three events.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Xml.Serialization;
using RentaBex.WelviNor.Allalor.Domain.GameState;
using RentaBex.WelviNor.Allalor.Domain.GameState.Commands;
using RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using RentaBex.WelviNor.Allalor.Domain.Tiles;


public sealed partial class SoldeLix : TypeModel
{
    /// <summary>
    /// Fills a TakeBackMeepleEvent from the stream. Fields are numbered 1 to 7, 1 to 3 being the
    /// fields the other events share. If a field arrives more than once, the last value wins
    /// because each case simply overwrites the property.
    /// </summary>
    private static RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent Read(RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        // ReadFieldHeader yields the next field number and returns zero at the end of the current
        // message, which ends the loop; the wire type of that field stays on the reader for the
        // read call in the matching case.
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            switch (num2)
            {
                case 1:
                    {
                        // The instance is built only when the first field arrives and only if the
                        // caller passed null, and NoteObject registers it with the reader before
                        // any property is stored. When the caller passes an existing event, the
                        // fields present in the stream overwrite its properties and absent ones
                        // keep their current values.
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PlayerLocalID = tmp;
                    }
                    break;
                case 2:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PlayedByLocalID = tmp;
                    }
                    break;
                case 3:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent(), source);
                        long tmp = source.ReadInt64();
                        value.Time = tmp;
                    }
                    break;
                case 4:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent(), source);
                        int tmp = source.ReadInt32();
                        value.TileKey = tmp;
                    }
                    break;
                case 5:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent(), source);
                        int tmp = source.ReadInt32();
                        value.MeepleType = tmp;
                    }
                    break;
                case 6:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent(), source);
                        // ReadSingle decodes fields 6 and 7 as single-precision floats; they are
                        // the only non-integer fields of this event.
                        float tmp = source.ReadSingle();
                        value.X = tmp;
                    }
                    break;
                case 7:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent(), source);
                        float tmp = source.ReadSingle();
                        value.Y = tmp;
                    }
                    break;
                default:
                    {
                        // An unknown field number still forces creation of the instance, then
                        // SkipField discards its payload according to its wire type, so extra
                        // fields in the stream are dropped rather than failing the read.
                        if (value == null)
                            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent(), source);
                        source.SkipField();
                    }
                    break;
            }
        }
        // Reached when the message held no fields at all, for example an event whose every
        // property was zero when written, so the caller still receives an object rather than null.
        if (value == null)
            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.TakeBackMeepleEvent(), source);
        return value;
    }

    /// <summary>
    /// Writes a PickedColorEvent as field 1 PlayerLocalID, field 2 Time and field 3 Color, all as
    /// varints. value must not be null, since GetType is called on it first.
    /// </summary>
    private static void Write(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PickedColorEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        // The test is on the exact runtime type: a subclass instance throws instead of being
        // written with only the base fields, which would silently lose its extra data.
        if (value.GetType() != typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PickedColorEvent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PickedColorEvent), value.GetType());
        }
        int num = value.PlayerLocalID;
        // A property equal to zero writes nothing at all. For example, an event with PlayerLocalID
        // 0, Time 0 and Color 2 produces only the field 3 header and its value, and the reader
        // then leaves the two omitted properties as the target event already has them.
        if (num != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // WriteInt32 on a varint field writes a negative number sign-extended to 64 bits, so a
            // value such as -1 takes ten bytes while small positive values take one.
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        long num2 = value.Time;
        if (num2 != global::System.Convert.ToInt64(default(global::System.Int64)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // Time is a long written with WriteInt64, so the Read side uses ReadInt64 for field 2
            // of this type to keep the full range.
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        int num3 = value.Color;
        if (num3 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        }
    }

    /// <summary>
    /// Mirror of the PickedColorEvent Write. Field 1 fills PlayerLocalID, field 2 fills Time and
    /// field 3 fills Color, with the same lazy creation, overwrite on a repeated field and skipping
    /// of unknown fields as the TakeBackMeepleEvent reader.
    /// </summary>
    private static RentaBex.WelviNor.Allalor.Domain.GameState.Events.PickedColorEvent Read(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PickedColorEvent value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            switch (num2)
            {
                case 1:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PickedColorEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PlayerLocalID = tmp;
                    }
                    break;
                case 2:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PickedColorEvent(), source);
                        long tmp = source.ReadInt64();
                        value.Time = tmp;
                    }
                    break;
                case 3:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PickedColorEvent(), source);
                        int tmp = source.ReadInt32();
                        value.Color = tmp;
                    }
                    break;
                default:
                    {
                        if (value == null)
                            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PickedColorEvent(), source);
                        source.SkipField();
                    }
                    break;
            }
        }
        // An empty message, as written for an event whose three properties are all zero, ends here
        // and yields a new PickedColorEvent.
        if (value == null)
            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PickedColorEvent(), source);
        return value;
    }

    /// <summary>
    /// Writes four scalars as fields 1 to 4 and then six lists as fields 5 to 10. Each list element
    /// gets its own field header rather than one packed block, so a TileList of [12, 7] emits
    /// header 5, 12, header 5, 7.
    /// </summary>
    private static void Write(RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent), value.GetType());
        }
        int num = value.PlayerLocalID;
        if (num != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        long num2 = value.Time;
        if (num2 != global::System.Convert.ToInt64(default(global::System.Int64)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        int num3 = value.Expansion;
        if (num3 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        }
        int num4 = value.Option;
        if (num4 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
        }
        // A null list is skipped and an empty list writes nothing either, so the reader cannot
        // tell the two apart; both leave the property as the reader finds it.
        if (value.TileList != null)
        {
            foreach (int num5 in value.TileList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
            }
        }
        // PlayerLocalId here is a list written as field 6, separate from the scalar PlayerLocalID
        // written as field 1; the two names differ only in letter case.
        if (value.PlayerLocalId != null)
        {
            foreach (int num6 in value.PlayerLocalId)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
            }
        }
        // The player lists are written one after another with no check on their lengths, so any
        // pairing of entries by index across them depends on the code that fills the event.
        if (value.PlayerWWWId != null)
        {
            foreach (int num7 in value.PlayerWWWId)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(num7, dest);
            }
        }
        if (value.PlayerType != null)
        {
            foreach (int num8 in value.PlayerType)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(num8, dest);
            }
        }
        if (value.PlayerName != null)
        {
            foreach (string num9 in value.PlayerName)
            {
                // Player names go out length-delimited with the String wire type, one header per
                // name, unlike the varint integer lists around them.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(num9, dest);
            }
        }
        if (value.PlayerOrder != null)
        {
            foreach (int num10 in value.PlayerOrder)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(num10, dest);
            }
        }
    }

    /// <summary>
    /// Mirror of the StartGameEvent Write. Scalar fields 1 to 4 overwrite their properties, and
    /// list fields 5 to 10 append to whatever list the target already holds.
    /// </summary>
    private static RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent Read(RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            switch (num2)
            {
                case 1:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PlayerLocalID = tmp;
                    }
                    break;
                case 2:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        long tmp = source.ReadInt64();
                        value.Time = tmp;
                    }
                    break;
                case 3:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        int tmp = source.ReadInt32();
                        value.Expansion = tmp;
                    }
                    break;
                case 4:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        int tmp = source.ReadInt32();
                        value.Option = tmp;
                    }
                    break;
                case 5:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        // tmp and obj start as the same reference to the current list, or both
                        // null. If the property was null, a new list replaces tmp, and the later
                        // ReferenceEquals test detects that, so the setter runs only for a newly
                        // created list; an existing list is filled in place without calling the
                        // setter.
                        List<System.Int32> tmp = value.TileList;
                        System.Collections.Generic.List<System.Int32> obj = tmp;
                        if (tmp == null) tmp = new System.Collections.Generic.List<System.Int32>();
                        // A String wire type on an integer list means the sender packed all
                        // elements into one length-prefixed block. StartSubItem enters that block
                        // and HasSubValue reads varints until its end, so a packed [3, 5] adds two
                        // elements from one header.
                        if (source.WireType == ProtoBuf.WireType.String)
                        {
                            SubItemToken stoken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                tmp.Add(source.ReadInt32());
                            }
                            // EndSubItem must be called with the token from StartSubItem to leave
                            // the block and restore the outer message limits before the next
                            // header is read.
                            ProtoReader.EndSubItem(stoken, source);
                        }
                        else
                        {
                            // Otherwise each element came with its own header, which is how this
                            // class's Write emits them. The first header is already consumed, and
                            // TryReadFieldHeader consumes the next header only when it carries the
                            // same field number. A run of field 5 entries is therefore read in one
                            // pass, and a different field ends the loop with its header left for
                            // the outer loop.
                            int field = source.FieldNumber;
                            do {
                                tmp.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(field));
                        }
                        // Worked case: TileList is null and the stream holds field 5 values 3 and
                        // 5. tmp becomes a new list [3, 5], obj (null) differs from it, and the
                        // new list is assigned. Had TileList already held [1], the result would be
                        // [1, 3, 5], obj would be nulled and the setter skipped.
                        obj = object.ReferenceEquals(obj, tmp) ? null : tmp;
                        if (obj != null) value.TileList = obj;
                    }
                    break;
                case 6:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        // Field 6 fills the PlayerLocalId list, not the scalar PlayerLocalID read
                        // under field 1, using the same packed or per-element handling as
                        // TileList.
                        System.Collections.Generic.List<System.Int32> tmp = value.PlayerLocalId;
                        System.Collections.Generic.List<System.Int32> obj = tmp;
                        if (tmp == null) tmp = new System.Collections.Generic.List<System.Int32>();
                        if (source.WireType == ProtoBuf.WireType.String)
                        {
                            SubItemToken stoken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                tmp.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(stoken, source);
                        }
                        else
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                tmp.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(field));
                        }
                        obj = object.ReferenceEquals(obj, tmp) ? null : tmp;
                        if (obj != null) value.PlayerLocalId = obj;
                    }
                    break;
                case 7:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        // Field 7 fills PlayerWWWId, with the same handling of the packed and
                        // per-element forms.
                        System.Collections.Generic.List<System.Int32> tmp = value.PlayerWWWId;
                        System.Collections.Generic.List<System.Int32> obj = tmp;
                        if (tmp == null) tmp = new System.Collections.Generic.List<System.Int32>();
                        if (source.WireType == ProtoBuf.WireType.String)
                        {
                            SubItemToken stoken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                tmp.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(stoken, source);
                        }
                        else
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                tmp.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(field));
                        }
                        obj = object.ReferenceEquals(obj, tmp) ? null : tmp;
                        if (obj != null) value.PlayerWWWId = obj;
                    }
                    break;
                case 8:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        // Field 8 fills PlayerType in the same way, appending to any list already
                        // present.
                        System.Collections.Generic.List<System.Int32> tmp = value.PlayerType;
                        System.Collections.Generic.List<System.Int32> obj = tmp;
                        if (tmp == null) tmp = new System.Collections.Generic.List<System.Int32>();
                        if (source.WireType == ProtoBuf.WireType.String)
                        {
                            SubItemToken stoken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                tmp.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(stoken, source);
                        }
                        else
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                tmp.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(field));
                        }
                        obj = object.ReferenceEquals(obj, tmp) ? null : tmp;
                        if (obj != null) value.PlayerType = obj;
                    }
                    break;
                case 9:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        // Field 9 always arrives with the String wire type because that is how
                        // strings are sent, so the packed test used by the integer lists cannot
                        // apply. Each name is read under its own header, and adjacent field 9
                        // entries are gathered by TryReadFieldHeader.
                        System.Collections.Generic.List<System.String> tmp = value.PlayerName;
                        System.Collections.Generic.List<System.String> obj = tmp;
                        if (tmp == null) tmp = new System.Collections.Generic.List<System.String>();
                        int field = source.FieldNumber;
                        do
                        {
                            tmp.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(field));
                        obj = object.ReferenceEquals(obj, tmp) ? null : tmp;
                        if (obj != null) value.PlayerName = obj;
                    }
                    break;
                case 10:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        // Because lists append, reading the same message twice into one instance
                        // doubles every list, while the scalars simply take the later values.
                        System.Collections.Generic.List<System.Int32> tmp = value.PlayerOrder;
                        System.Collections.Generic.List<System.Int32> obj = tmp;
                        if (tmp == null) tmp = new System.Collections.Generic.List<System.Int32>();
                        if (source.WireType == ProtoBuf.WireType.String)
                        {
                            SubItemToken stoken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                tmp.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(stoken, source);
                        }
                        else
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                tmp.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(field));
                        }
                        obj = object.ReferenceEquals(obj, tmp) ? null : tmp;
                        if (obj != null) value.PlayerOrder = obj;
                    }
                    break;
                default:
                    {
                        if (value == null)
                            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
                        source.SkipField();
                    }
                    break;
            }
        }
        // An empty message gives a new StartGameEvent whose lists are whatever its constructor
        // sets, since none of the list setters ran.
        if (value == null)
            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.StartGameEvent(), source);
        return value;
    }

    /// <summary>
    /// Writes a NextPlayerEvent as PlayerLocalID field 1, LastPlayerPlayedByLocalID field 2 and
    /// Time field 3. Field 2 here carries a different property from the PlayedByLocalID that
    /// PlaceTileEvent and TakeBackMeepleEvent put under the same number.
    /// </summary>
    private static void Write(RentaBex.WelviNor.Allalor.Domain.GameState.Events.NextPlayerEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.NextPlayerEvent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.NextPlayerEvent), value.GetType());
        }
        int num = value.PlayerLocalID;
        if (num != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        int num2 = value.LastPlayerPlayedByLocalID;
        if (num2 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        // Time is field 3 here but field 2 in PickedColorEvent and StartGameEvent, so the type
        // chosen for reading decides how each field number is understood.
        long num3 = value.Time;
        if (num3 != global::System.Convert.ToInt64(default(global::System.Int64)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num3, dest);
        }
    }

    /// <summary>
    /// Mirror of the NextPlayerEvent Write, reading fields 1 to 3 into the same properties and
    /// skipping any other field number.
    /// </summary>
    private static RentaBex.WelviNor.Allalor.Domain.GameState.Events.NextPlayerEvent Read(RentaBex.WelviNor.Allalor.Domain.GameState.Events.NextPlayerEvent value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            switch (num2)
            {
                case 1:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.NextPlayerEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PlayerLocalID = tmp;
                    }
                    break;
                case 2:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.NextPlayerEvent(), source);
                        int tmp = source.ReadInt32();
                        value.LastPlayerPlayedByLocalID = tmp;
                    }
                    break;
                case 3:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.NextPlayerEvent(), source);
                        // ReadInt64 matches the WriteInt64 used for Time, keeping its full 64-bit
                        // range.
                        long tmp = source.ReadInt64();
                        value.Time = tmp;
                    }
                    break;
                default:
                    {
                        if (value == null)
                            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.NextPlayerEvent(), source);
                        source.SkipField();
                    }
                    break;
            }
        }
        // A NextPlayerEvent whose three properties are all zero is written as an empty message and
        // read back through this line.
        if (value == null)
            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.NextPlayerEvent(), source);
        return value;
    }

    /// <summary>
    /// Writes a PlaceTileEvent as six varint fields: 1 PlayerLocalID, 2 PlayedByLocalID, 3 Time, 4
    /// PosX, 5 PosY and 6 Rotation.
    /// </summary>
    private static void Write(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent), value.GetType());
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
        // Coordinates are written only when non-zero. A tile at PosX 0 and PosY 4 with Rotation 0
        // sends neither field 4 nor field 6, and the reader keeps the target event's own values
        // for them; a negative coordinate such as -1 is written as a ten-byte varint.
        int num4 = value.PosX;
        if (num4 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
        }
        int num5 = value.PosY;
        if (num5 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
        }
        int num6 = value.Rotation;
        if (num6 != global::System.Convert.ToInt32(default(global::System.Int32)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
        }
    }

    /// <summary>
    /// Mirror of the PlaceTileEvent Write, matching field numbers 1 to 6 to the same properties; a
    /// repeated field keeps its last value.
    /// </summary>
    private static RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent Read(RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent value, global::ProtoBuf.ProtoReader source)
    {
        int num2;
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            switch (num2)
            {
                case 1:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PlayerLocalID = tmp;
                    }
                    break;
                case 2:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PlayedByLocalID = tmp;
                    }
                    break;
                case 3:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent(), source);
                        long tmp = source.ReadInt64();
                        value.Time = tmp;
                    }
                    break;
                case 4:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent(), source);
                        // PosX, PosY and Rotation are read with ReadInt32, the counterpart of
                        // WriteInt32, so negative coordinates round-trip from their sign-extended
                        // varint form.
                        int tmp = source.ReadInt32();
                        value.PosX = tmp;
                    }
                    break;
                case 5:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent(), source);
                        int tmp = source.ReadInt32();
                        value.PosY = tmp;
                    }
                    break;
                case 6:
                    {
                        if (value == null) ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent(), source);
                        int tmp = source.ReadInt32();
                        value.Rotation = tmp;
                    }
                    break;
                default:
                    {
                        if (value == null)
                            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent(), source);
                        source.SkipField();
                    }
                    break;
            }
        }
        // Reached for a message with no fields, such as an all-zero event, returning a new
        // PlaceTileEvent.
        if (value == null)
            ProtoReader.NoteObject(value = new RentaBex.WelviNor.Allalor.Domain.GameState.Events.PlaceTileEvent(), source);
        return value;
    }

}
