/*
 * Maps each protocol and game type that this protobuf-net TypeModel handles to an integer slot,
 * and supplies small readers for nested enums. A static dictionary is filled once by the static
 * constructor, before any member is used, and sends a System.Type to its slot. Several concrete
 * seat, message and event types share the slot of the interface they belong under, so a lookup by
 * runtime type lands on the interface's number. Each _N helper takes a boxed value, where N is the
 * slot the static constructor gives the same enum. It turns null into the enum's default and hands
 * the typed value, with the protobuf-net reader, to the Read overload for that enum. Instances
 * keep no state of their own.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Allalor.Domain.GameState;
using com.zenmerix.game.push;
using com.zenmerix.@async;
using ProtoBuf;
using Core = com.zenmerix;
using PushTypes = com.zenmerix.game.push;
using AsyncTypes = com.zenmerix.@async;
using SeatTypes = RentaBex.WelviNor.Plugin.Domain.Players;
using PluginMessageTypes = RentaBex.WelviNor.Plugin.Domain.Message;
using PluginGameStateTypes = RentaBex.WelviNor.Plugin.Domain.GameState;
using GameEventTypes = RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using GameMessageTypes = RentaBex.WelviNor.Allalor.Domain.Message;

public sealed partial class SoldeLix : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Keys compare by exact System.Type with no walk up the inheritance chain, so a concrete
	/// subclass finds a slot only if it is added itself. That is why implementations get their own
	/// entries carrying the interface's number. The capacity of 241 equals the number of Add calls
	/// in the static constructor, so filling it needs no resize; further entries still work, the
	/// dictionary just grows.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<System.Type, int> knownTypes = new System.Collections.Generic.Dictionary<System.Type, int>(241);

	/// <summary>
	/// Entry point for the ConnectionError enum, whose slot in knownTypes is 223, matching the name
	/// suffix. A null input becomes default(ConnectionError), the enum's zero value, so the read
	/// always starts from a typed value. That value's static type picks the matching Read overload,
	/// and the result is boxed back to object for the caller.
	/// </summary>
	internal static object _223(object value, ProtoReader reader)
	{
		// Unboxing needs the boxed object to hold this enum; a boxed value of an unrelated type
		// throws InvalidCastException here, before the reader is touched.
		var current = value != null ? (AsyncTypes.AsyncConnectionErrorRequest.ConnectionError)value : default(AsyncTypes.AsyncConnectionErrorRequest.ConnectionError);
		return Read(current, reader);
	}

	/// <summary>
	/// Same pattern as _223 for PlayerStatus at slot 224: a null input means reading begins from
	/// PlayerStatus's zero value.
	/// </summary>
	internal static object _224(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.PlayerTimeoutRequest.PlayerStatus)value : default(AsyncTypes.PlayerTimeoutRequest.PlayerStatus);
		return Read(current, reader);
	}

	/// <summary>
	/// Pairs with AsyncBuddyManagementRequest.Operation at slot 226. The ignore-list Operation at
	/// 228 is a different enum with its own helper, so the two must not be swapped even though
	/// their short names match.
	/// </summary>
	internal static object _226(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.AsyncBuddyManagementRequest.Operation)value : default(AsyncTypes.AsyncBuddyManagementRequest.Operation);
		return Read(current, reader);
	}

	/// <summary>
	/// Reads LobbyJoinDeniedRequest.JoinError, slot 227; its enclosing request type sits at 128.
	/// </summary>
	internal static object _227(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.LobbyJoinDeniedRequest.JoinError)value : default(AsyncTypes.LobbyJoinDeniedRequest.JoinError);
		return Read(current, reader);
	}

	/// <summary>
	/// Counterpart of _226 for AsyncIgnoreManagementRequest.Operation, slot 228; null again starts
	/// from that enum's zero value.
	/// </summary>
	internal static object _228(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.AsyncIgnoreManagementRequest.Operation)value : default(AsyncTypes.AsyncIgnoreManagementRequest.Operation);
		return Read(current, reader);
	}

	/// <summary>
	/// GameObservedRequest.Status at 229, a separate type from Core.Achievement.Status at 215
	/// despite the shared short name.
	/// </summary>
	internal static object _229(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.GameObservedRequest.Status)value : default(AsyncTypes.GameObservedRequest.Status);
		return Read(current, reader);
	}

	/// <summary>
	/// GameNotification.Event at 230; it has nothing to do with the IEvent slot 210 that the game
	/// events share.
	/// </summary>
	internal static object _230(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.GameNotification.Event)value : default(AsyncTypes.GameNotification.Event);
		return Read(current, reader);
	}

	/// <summary>
	/// GameMode at 231; together with _232 it covers enums nested in GameConfiguration, which
	/// itself is slot 159.
	/// </summary>
	internal static object _231(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.GameConfiguration.GameMode)value : default(AsyncTypes.GameConfiguration.GameMode);
		return Read(current, reader);
	}

	/// <summary>
	/// Observers at 232, the second GameConfiguration enum; the cast targets Observers, not
	/// GameMode.
	/// </summary>
	internal static object _232(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.GameConfiguration.Observers)value : default(AsyncTypes.GameConfiguration.Observers);
		return Read(current, reader);
	}

	/// <summary>
	/// TableRequest.Type at 234, nested in TableRequest (slot 164). It is distinct from
	/// Requirement.Type at 240 and Achievement.Type at 213.
	/// </summary>
	internal static object _234(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.TableRequest.Type)value : default(AsyncTypes.TableRequest.Type);
		return Read(current, reader);
	}

	/// <summary>
	/// BuddyListRequest.Action at 236; _237 handles Kind. Both are nested under BuddyListRequest at
	/// 175.
	/// </summary>
	internal static object _236(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.BuddyListRequest.Action)value : default(AsyncTypes.BuddyListRequest.Action);
		return Read(current, reader);
	}

	/// <summary>
	/// Kind at 237, the second BuddyListRequest enum.
	/// </summary>
	internal static object _237(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.BuddyListRequest.Kind)value : default(AsyncTypes.BuddyListRequest.Kind);
		return Read(current, reader);
	}

	/// <summary>
	/// Requirement.Function at 239, nested two levels deep under AutomatchGameData (53) and
	/// Requirement (219).
	/// </summary>
	internal static object _239(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.AutomatchGameData.Requirement.Function)value : default(AsyncTypes.AutomatchGameData.Requirement.Function);
		return Read(current, reader);
	}

	/// <summary>
	/// Requirement.Type at 240, the highest slot registered by the static constructor.
	/// </summary>
	internal static object _240(object value, ProtoReader reader)
	{
		var current = value != null ? (AsyncTypes.AutomatchGameData.Requirement.Type)value : default(AsyncTypes.AutomatchGameData.Requirement.Type);
		return Read(current, reader);
	}

	/// <summary>
	/// Instances hold no fields of their own; every lookup goes through the static dictionary, so
	/// any number of instances see the same mapping.
	/// </summary>
	public SoldeLix()
	{
	}

	/// <summary>
	/// Runs once, before the first static member access or instance creation, so knownTypes is
	/// complete before any lookup. Dictionary.Add throws ArgumentException for a key already
	/// present. Listing a type twice therefore fails this constructor, and every later use of
	/// SoldeLix throws TypeInitializationException. Using the same number under different keys is
	/// allowed, and that is how shared slots are built.
	/// </summary>
	static SoldeLix()
	{
		// Seat implementations share the slot of their interface
		knownTypes.Add(typeof(SeatTypes.DistantPlayerSeat), 207);
		knownTypes.Add(typeof(SeatTypes.LocalPlayerSeat), 207);
		knownTypes.Add(typeof(SeatTypes.RobotPlayerSeat), 207);
		// Message takes 208, the number IMessage receives further down, so a Message looked up by
		// its runtime type resolves to the IMessage slot; entry order does not affect lookups.
		knownTypes.Add(typeof(GameMessageTypes.Message), 208);

		// Game events share the slot of IEvent
		knownTypes.Add(typeof(GameEventTypes.TakeBackMeepleEvent), 210);
		knownTypes.Add(typeof(GameEventTypes.PickedColorEvent), 210);
		knownTypes.Add(typeof(GameEventTypes.StartGameEvent), 210);
		knownTypes.Add(typeof(GameEventTypes.NextPlayerEvent), 210);
		knownTypes.Add(typeof(GameEventTypes.PlaceTileEvent), 210);
		knownTypes.Add(typeof(GameEventTypes.PlaceMeepleEvent), 210);
		// VersionEvent is the seventh type sharing 210; counting IEvent itself, eight keys map to
		// that one number.
		knownTypes.Add(typeof(GameEventTypes.VersionEvent), 210);

		// Core types take consecutive slots 11 through 33. The interfaces IGameDetails and IPlayer
		// get numbers of their own here, unlike the seat and event interfaces, which other keys
		// reuse.
		knownTypes.Add(typeof(Core.Player), 11);
		knownTypes.Add(typeof(Core.GameData), 12);
		knownTypes.Add(typeof(Core.PlayerPreferences), 13);
		knownTypes.Add(typeof(Core.Table), 14);
		knownTypes.Add(typeof(Core.Client), 15);
		knownTypes.Add(typeof(Core.Buddy), 16);
		knownTypes.Add(typeof(Core.BuddyList), 17);
		knownTypes.Add(typeof(Core.Avatar), 18);
		knownTypes.Add(typeof(Core.Rank), 19);
		knownTypes.Add(typeof(Core.PlayerRankingUpdate), 20);
		knownTypes.Add(typeof(Core.RankingUpdate), 21);
		knownTypes.Add(typeof(Core.FinalScore), 22);
		knownTypes.Add(typeof(Core.GameRankingInfo), 23);
		knownTypes.Add(typeof(Core.GameOutcome), 24);
		knownTypes.Add(typeof(Core.PlayerAchievement), 25);
		knownTypes.Add(typeof(Core.Achievement), 26);
		knownTypes.Add(typeof(Core.PlayerAchievementUpdate), 27);
		knownTypes.Add(typeof(Core.AchievementUpdate), 28);
		knownTypes.Add(typeof(Core.AccessRights), 29);
		knownTypes.Add(typeof(Core.Invitation), 30);
		knownTypes.Add(typeof(Core.RematchData), 31);
		knownTypes.Add(typeof(Core.IGameDetails), 32);
		knownTypes.Add(typeof(Core.IPlayer), 33);

		// Push types continue without gaps from 34 to 51, right after the last core slot.
		knownTypes.Add(typeof(PushTypes.Devices), 34);
		knownTypes.Add(typeof(PushTypes.Device), 35);
		// DeviceType is registered at top level under 36, while the nested Devices.Type gets 217
		// further down; they are separate keys.
		knownTypes.Add(typeof(PushTypes.DeviceType), 36);
		knownTypes.Add(typeof(PushTypes.Notification), 37);
		knownTypes.Add(typeof(PushTypes.PushToDevice), 38);
		knownTypes.Add(typeof(PushTypes.Error), 39);
		knownTypes.Add(typeof(PushTypes.RegisterPushObject), 40);
		knownTypes.Add(typeof(PushTypes.PushObjectRegistration), 41);
		knownTypes.Add(typeof(PushTypes.UnregisterPushObject), 42);
		knownTypes.Add(typeof(PushTypes.PushObjectUnregistered), 43);
		knownTypes.Add(typeof(PushTypes.EnablePushNotification), 44);
		knownTypes.Add(typeof(PushTypes.PushRegistration), 45);
		knownTypes.Add(typeof(PushTypes.PushContext), 46);
		knownTypes.Add(typeof(PushTypes.SteamPushRegistration), 47);
		knownTypes.Add(typeof(PushTypes.SteamPushContext), 48);
		knownTypes.Add(typeof(PushTypes.TokenMessage), 49);
		knownTypes.Add(typeof(PushTypes.InvalidTokenMessage), 50);
		knownTypes.Add(typeof(PushTypes.TokenChangedMessage), 51);

		// The largest block: 155 types in consecutive slots 52 through 206.
		knownTypes.Add(typeof(AsyncTypes.Session), 52);
		knownTypes.Add(typeof(AsyncTypes.AutomatchGameData), 53);
		knownTypes.Add(typeof(AsyncTypes.StatusReport), 54);
		knownTypes.Add(typeof(AsyncTypes.NotificationData), 55);
		knownTypes.Add(typeof(AsyncTypes.AsyncBuddy), 56);
		knownTypes.Add(typeof(AsyncTypes.AsyncBuddyList), 57);
		knownTypes.Add(typeof(AsyncTypes.AsyncIgnore), 58);
		knownTypes.Add(typeof(AsyncTypes.AsyncIgnoreList), 59);
		knownTypes.Add(typeof(AsyncTypes.KarmaUpdate), 60);
		knownTypes.Add(typeof(AsyncTypes.Packet), 61);
		knownTypes.Add(typeof(AsyncTypes.AsyncAuthRequest), 62);
		knownTypes.Add(typeof(AsyncTypes.AsyncUnlinkDeviceRequest), 63);
		knownTypes.Add(typeof(AsyncTypes.AsyncDeviceUnlinkedRequest), 64);
		knownTypes.Add(typeof(AsyncTypes.AsyncConnectedRequest), 65);
		// The request type itself is 66; its nested ConnectionError enum is 223, which is the one
		// _223 reads.
		knownTypes.Add(typeof(AsyncTypes.AsyncConnectionErrorRequest), 66);
		knownTypes.Add(typeof(AsyncTypes.AsyncDisconnectRequest), 67);
		knownTypes.Add(typeof(AsyncTypes.EngageGameRequest), 68);
		knownTypes.Add(typeof(AsyncTypes.GameEngagedRequest), 69);
		knownTypes.Add(typeof(AsyncTypes.DisengageGameRequest), 70);
		knownTypes.Add(typeof(AsyncTypes.GameDisengagedRequest), 71);
		knownTypes.Add(typeof(AsyncTypes.GameCreatedRequest), 72);
		knownTypes.Add(typeof(AsyncTypes.EngageGameWithFriendsRequest), 73);
		knownTypes.Add(typeof(AsyncTypes.PlayerJoinedRequest), 74);
		knownTypes.Add(typeof(AsyncTypes.AskServerStatisticsRequest), 75);
		knownTypes.Add(typeof(AsyncTypes.ServerStatisticsRequest), 76);
		knownTypes.Add(typeof(AsyncTypes.EstimateGameEngagementDurationRequest), 77);
		knownTypes.Add(typeof(AsyncTypes.GameEngagementDurationEstimationRequest), 78);
		knownTypes.Add(typeof(AsyncTypes.ActionRequiredRequest), 79);
		knownTypes.Add(typeof(AsyncTypes.CommitActionRequest), 80);
		knownTypes.Add(typeof(AsyncTypes.ActionCommitedRequest), 81);
		knownTypes.Add(typeof(AsyncTypes.MulticastDataRequest), 82);
		knownTypes.Add(typeof(AsyncTypes.ClientDataRequest), 83);
		knownTypes.Add(typeof(AsyncTypes.MulticastChatRequest), 84);
		knownTypes.Add(typeof(AsyncTypes.ClientChatRequest), 85);
		knownTypes.Add(typeof(AsyncTypes.ClientChatBlockedRequest), 86);
		knownTypes.Add(typeof(AsyncTypes.GetChatHistoryRequest), 87);
		knownTypes.Add(typeof(AsyncTypes.ChatHistoryEntry), 88);
		knownTypes.Add(typeof(AsyncTypes.ClientChatHistoryRequest), 89);
		knownTypes.Add(typeof(AsyncTypes.PlayerTimeoutRequest), 90);
		knownTypes.Add(typeof(AsyncTypes.ErrorRequest), 91);
		knownTypes.Add(typeof(AsyncTypes.PlayerPresenceUpdateRequest), 92);
		knownTypes.Add(typeof(AsyncTypes.GameOverRequest), 93);
		knownTypes.Add(typeof(AsyncTypes.GameOutcomeRequest), 94);
		knownTypes.Add(typeof(AsyncTypes.GameOutcomeConfirmationRequest), 95);
		knownTypes.Add(typeof(AsyncTypes.GameAbortRequest), 96);
		knownTypes.Add(typeof(AsyncTypes.GameAbortedRequest), 97);
		knownTypes.Add(typeof(AsyncTypes.GameAbortedConfirmationRequest), 98);
		knownTypes.Add(typeof(AsyncTypes.GameForfeitRequest), 99);
		knownTypes.Add(typeof(AsyncTypes.GameForfeitedRequest), 100);
		knownTypes.Add(typeof(AsyncTypes.WaitingMessagesRequest), 101);
		knownTypes.Add(typeof(AsyncTypes.WhatsNewPussycatRequest), 102);
		knownTypes.Add(typeof(AsyncTypes.GameStatusReportRequest), 103);
		knownTypes.Add(typeof(AsyncTypes.AsyncBuddyListRequest), 104);
		knownTypes.Add(typeof(AsyncTypes.AsyncBuddyListContentRequest), 105);
		knownTypes.Add(typeof(AsyncTypes.AsyncBuddyPresencePartialUpdateRequest), 106);
		knownTypes.Add(typeof(AsyncTypes.AsyncBuddyManagementRequest), 107);
		knownTypes.Add(typeof(AsyncTypes.AsyncBuddyAddedRequest), 108);
		knownTypes.Add(typeof(AsyncTypes.AsyncBuddyRemovedRequest), 109);
		knownTypes.Add(typeof(AsyncTypes.SubscribePresenceServiceRequest), 110);
		knownTypes.Add(typeof(AsyncTypes.UnsubscribePresenceServiceRequest), 111);
		knownTypes.Add(typeof(AsyncTypes.RegisterPresenceRequest), 112);
		knownTypes.Add(typeof(AsyncTypes.UnregisterPresenceRequest), 113);
		knownTypes.Add(typeof(AsyncTypes.SwitchedToGameRequest), 114);
		knownTypes.Add(typeof(AsyncTypes.EnterLobbyRequest), 115);
		knownTypes.Add(typeof(AsyncTypes.LobbyEnteredRequest), 116);
		knownTypes.Add(typeof(AsyncTypes.ExitLobbyRequest), 117);
		knownTypes.Add(typeof(AsyncTypes.LobbyExitedRequest), 118);
		knownTypes.Add(typeof(AsyncTypes.LobbyPlayerListRequest), 119);
		knownTypes.Add(typeof(AsyncTypes.AskPlayerInfoRequest), 120);
		knownTypes.Add(typeof(AsyncTypes.LobbyPlayerInfoRequest), 121);
		knownTypes.Add(typeof(AsyncTypes.LobbyCreateGameRequest), 122);
		knownTypes.Add(typeof(AsyncTypes.LobbyGameCreatedRequest), 123);
		knownTypes.Add(typeof(AsyncTypes.LobbyGameListRequest), 124);
		knownTypes.Add(typeof(AsyncTypes.GameList), 125);
		knownTypes.Add(typeof(AsyncTypes.LobbyJoinGameRequest), 126);
		knownTypes.Add(typeof(AsyncTypes.LobbyNewPlayerRequest), 127);
		knownTypes.Add(typeof(AsyncTypes.LobbyJoinDeniedRequest), 128);
		knownTypes.Add(typeof(AsyncTypes.LobbyLeaveGameRequest), 129);
		knownTypes.Add(typeof(AsyncTypes.LobbyPlayerLeftGameRequest), 130);
		knownTypes.Add(typeof(AsyncTypes.PlayerReplacedRequest), 131);
		knownTypes.Add(typeof(AsyncTypes.LeaveSyncGameRequest), 132);
		knownTypes.Add(typeof(AsyncTypes.ResumeSyncGameRequest), 133);
		knownTypes.Add(typeof(AsyncTypes.AnswerInvitationRequest), 134);
		knownTypes.Add(typeof(AsyncTypes.InvitationAnsweredRequest), 135);
		knownTypes.Add(typeof(AsyncTypes.PauseClockRequest), 136);
		knownTypes.Add(typeof(AsyncTypes.ClockPausedRequest), 137);
		knownTypes.Add(typeof(AsyncTypes.ResumeClockRequest), 138);
		knownTypes.Add(typeof(AsyncTypes.ClockResumedRequest), 139);
		knownTypes.Add(typeof(AsyncTypes.GetClocksRequest), 140);
		knownTypes.Add(typeof(AsyncTypes.ClocksStatusRequest), 141);
		knownTypes.Add(typeof(AsyncTypes.AsyncIgnoreListRequest), 142);
		knownTypes.Add(typeof(AsyncTypes.AsyncIgnoreListContentRequest), 143);
		knownTypes.Add(typeof(AsyncTypes.AsyncIgnoreManagementRequest), 144);
		knownTypes.Add(typeof(AsyncTypes.AsyncIgnoreAddedRequest), 145);
		knownTypes.Add(typeof(AsyncTypes.AsyncIgnoreRemovedRequest), 146);
		knownTypes.Add(typeof(AsyncTypes.UserDataUpdateRequiredRequest), 147);
		knownTypes.Add(typeof(AsyncTypes.UpdateUserDataRequest), 148);
		knownTypes.Add(typeof(AsyncTypes.UserDataUpdatedRequest), 149);
		knownTypes.Add(typeof(AsyncTypes.SubscribeToObservableGameListRequest), 150);
		knownTypes.Add(typeof(AsyncTypes.SubscribedToObservableGameListRequest), 151);
		knownTypes.Add(typeof(AsyncTypes.ObservableGameListRequest), 152);
		knownTypes.Add(typeof(AsyncTypes.StartObserveGameRequest), 153);
		knownTypes.Add(typeof(AsyncTypes.StopObserveGameRequest), 154);
		knownTypes.Add(typeof(AsyncTypes.GameObservedRequest), 155);
		knownTypes.Add(typeof(AsyncTypes.GameNotification), 156);
		knownTypes.Add(typeof(AsyncTypes.SmallPlayer), 157);
		knownTypes.Add(typeof(AsyncTypes.GameDetails), 158);
		knownTypes.Add(typeof(AsyncTypes.GameConfiguration), 159);
		knownTypes.Add(typeof(AsyncTypes.GameClock), 160);
		knownTypes.Add(typeof(AsyncTypes.InvitationDetails), 161);
		knownTypes.Add(typeof(AsyncTypes.PlayerPregameData), 162);
		knownTypes.Add(typeof(AsyncTypes.Message), 163);
		knownTypes.Add(typeof(AsyncTypes.TableRequest), 164);
		knownTypes.Add(typeof(AsyncTypes.ChatRequest), 165);
		knownTypes.Add(typeof(AsyncTypes.AuthRequest), 166);
		knownTypes.Add(typeof(AsyncTypes.DisconnectRequest), 167);
		knownTypes.Add(typeof(AsyncTypes.TableListRequest), 168);
		knownTypes.Add(typeof(AsyncTypes.LurkRequest), 169);
		knownTypes.Add(typeof(AsyncTypes.PlayerInfoRequest), 170);
		knownTypes.Add(typeof(AsyncTypes.FindInfoRequest), 171);
		knownTypes.Add(typeof(AsyncTypes.StartGameRequest), 172);
		knownTypes.Add(typeof(AsyncTypes.CompressedTableList), 173);
		knownTypes.Add(typeof(AsyncTypes.CompressedTableListRequest), 174);
		knownTypes.Add(typeof(AsyncTypes.BuddyListRequest), 175);
		knownTypes.Add(typeof(AsyncTypes.YourTurnRequest), 176);
		knownTypes.Add(typeof(AsyncTypes.OKRequest), 177);
		knownTypes.Add(typeof(AsyncTypes.EndMatchRequest), 178);
		knownTypes.Add(typeof(AsyncTypes.NewPlayerRequest), 179);
		knownTypes.Add(typeof(AsyncTypes.LeaveGameRequest), 180);
		knownTypes.Add(typeof(AsyncTypes.ChangeVisibilityRequest), 181);
		knownTypes.Add(typeof(AsyncTypes.InitiateInvitationRequest), 182);
		knownTypes.Add(typeof(AsyncTypes.InvitationRequest), 183);
		knownTypes.Add(typeof(AsyncTypes.InvitationCancelledRequest), 184);
		knownTypes.Add(typeof(AsyncTypes.InvitationDeniedRequest), 185);
		knownTypes.Add(typeof(AsyncTypes.InvitationAcceptedRequest), 186);
		knownTypes.Add(typeof(AsyncTypes.RematchAcceptRequest), 187);
		knownTypes.Add(typeof(AsyncTypes.RematchAcceptedRequest), 188);
		knownTypes.Add(typeof(AsyncTypes.RematchInvitationRequest), 189);
		knownTypes.Add(typeof(AsyncTypes.UserAgentRequest), 190);
		knownTypes.Add(typeof(AsyncTypes.LobbyContentRequest), 191);
		knownTypes.Add(typeof(AsyncTypes.HotswapTableRequest), 192);
		knownTypes.Add(typeof(AsyncTypes.KickRequest), 193);
		knownTypes.Add(typeof(AsyncTypes.RefreshRightsRequest), 194);
		knownTypes.Add(typeof(AsyncTypes.PlayerInfoChangedRequest), 195);
		knownTypes.Add(typeof(AsyncTypes.PingRequest), 196);
		knownTypes.Add(typeof(AsyncTypes.GameStatus), 197);
		knownTypes.Add(typeof(AsyncTypes.ErrorCode), 198);
		knownTypes.Add(typeof(AsyncTypes.PlayerSession), 199);
		knownTypes.Add(typeof(AsyncTypes.PartnerToken), 200);
		knownTypes.Add(typeof(AsyncTypes.Credentials), 201);
		knownTypes.Add(typeof(AsyncTypes.Address), 202);
		knownTypes.Add(typeof(AsyncTypes.EmbeddedPayload), 203);
		knownTypes.Add(typeof(AsyncTypes.ContactList), 204);
		knownTypes.Add(typeof(AsyncTypes.ContactLists), 205);
		knownTypes.Add(typeof(AsyncTypes.SteamPlayer), 206);

		// Slots 207 to 210 belong to the plugin-level interfaces and base class. The
		// implementation entries at the top of the constructor reuse 207, 208 and 210, while
		// GameStateBase at 209 has no other key pointing to it.
		knownTypes.Add(typeof(SeatTypes.IPlayerSeat), 207);
		knownTypes.Add(typeof(PluginMessageTypes.IMessage), 208);
		knownTypes.Add(typeof(PluginGameStateTypes.GameStateBase), 209);
		knownTypes.Add(typeof(PluginGameStateTypes.IEvent), 210);
		// MessageType stands alone at 211, closing the plugin block before the nested types start.
		knownTypes.Add(typeof(GameMessageTypes.MessageType), 211);

		// Nested types run from 212 to 240. Each enum with a _N helper above carries that same N
		// here; for example, GameMode is 231 and is read by _231.
		knownTypes.Add(typeof(Core.GameRankingInfo.RankingUpdateCondition), 212);
		knownTypes.Add(typeof(Core.Achievement.Type), 213);
		knownTypes.Add(typeof(Core.Achievement.Unicity), 214);
		knownTypes.Add(typeof(Core.Achievement.Status), 215);
		knownTypes.Add(typeof(Core.AccessRights.Right), 216);
		knownTypes.Add(typeof(PushTypes.Devices.Type), 217);
		knownTypes.Add(typeof(AsyncTypes.AutomatchGameData.OnlineFeature), 218);
		// Requirement is 219, yet its own nested Function and Type come last at 239 and 240, so
		// nesting depth does not set the order inside this block.
		knownTypes.Add(typeof(AsyncTypes.AutomatchGameData.Requirement), 219);
		knownTypes.Add(typeof(AsyncTypes.AutomatchGameData.Property), 220);
		knownTypes.Add(typeof(AsyncTypes.StatusReport.PlayerClock), 221);
		knownTypes.Add(typeof(AsyncTypes.AsyncAuthRequest.UserAgent), 222);
		knownTypes.Add(typeof(AsyncTypes.AsyncConnectionErrorRequest.ConnectionError), 223);
		knownTypes.Add(typeof(AsyncTypes.PlayerTimeoutRequest.PlayerStatus), 224);
		knownTypes.Add(typeof(AsyncTypes.WaitingMessagesRequest.GameMessages), 225);
		knownTypes.Add(typeof(AsyncTypes.AsyncBuddyManagementRequest.Operation), 226);
		knownTypes.Add(typeof(AsyncTypes.LobbyJoinDeniedRequest.JoinError), 227);
		knownTypes.Add(typeof(AsyncTypes.AsyncIgnoreManagementRequest.Operation), 228);
		knownTypes.Add(typeof(AsyncTypes.GameObservedRequest.Status), 229);
		knownTypes.Add(typeof(AsyncTypes.GameNotification.Event), 230);
		knownTypes.Add(typeof(AsyncTypes.GameConfiguration.GameMode), 231);
		knownTypes.Add(typeof(AsyncTypes.GameConfiguration.Observers), 232);
		knownTypes.Add(typeof(AsyncTypes.InvitationDetails.Confirmation), 233);
		knownTypes.Add(typeof(AsyncTypes.TableRequest.Type), 234);
		knownTypes.Add(typeof(AsyncTypes.TableRequest.GameDetail), 235);
		knownTypes.Add(typeof(AsyncTypes.BuddyListRequest.Action), 236);
		knownTypes.Add(typeof(AsyncTypes.BuddyListRequest.Kind), 237);
		knownTypes.Add(typeof(AsyncTypes.AutomatchGameData.Value), 238);
		knownTypes.Add(typeof(AsyncTypes.AutomatchGameData.Requirement.Function), 239);
		// This last Add brings the total to 241 entries, matching the capacity given to
		// knownTypes.
		knownTypes.Add(typeof(AsyncTypes.AutomatchGameData.Requirement.Type), 240);
	}
}
