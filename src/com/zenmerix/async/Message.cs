/*
 * Defines the protobuf-net envelope type named "Message": two integer header fields plus a long
 * list of optional nested-message slots, each bound to a fixed protobuf tag. When an instance is
 * serialized, each header is written only if it is non-zero, and every payload slot that is not
 * null is written as a length-prefixed nested message. When data is read, the matching slots are
 * filled and the rest stay null. No member checks values or limits how many payloads are set at
 * once, so several slots can travel together and a reader learns what arrived by testing each slot
 * for null. Fields whose tags match no member here are kept in an extension object so they survive
 * a read followed by a rewrite.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using com.zenmerix.common;

namespace com.zenmerix.async
{
	/// <summary>
	/// Serializable lets the runtime's field-based serializers copy the private backing fields,
	/// extensionObject included. protobuf-net works from the ProtoContract and ProtoMember
	/// attributes instead, so the contract Name "Message" and the tag numbers below are what define
	/// the wire format.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = "Message")]
	public class Message : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// When protobuf-net reads a message it creates the instance through this parameterless
		/// constructor. The field initializers therefore run first, so every slot starts at zero or
		/// null before any wire data is applied on top.
		/// </summary>
		public Message() {}
		
		/// <summary>
		/// request_number and id are the only value-typed members, and every other member is a
		/// nullable reference slot. With TwosComplement the int is a plain varint under wire type
		/// 0, so tag 1 gives key byte 0x08 and request_number = 5 goes out as the two bytes 08 05.
		/// A negative value is sign-extended and takes ten bytes.
		/// </summary>
		private int _request_number = default(int);
		/// <summary>
		/// DefaultValue(0) marks 0 as the implied value. A request_number of 0 is not written at
		/// all, and a reader that finds no tag 1 leaves the property at 0, so a zero and an absent
		/// value cannot be told apart.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name = "request_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int request_number
		{
			get { return _request_number; }
			// Any int is stored as given, including negatives and int.MinValue. If tag 1 appears
			// twice in incoming data, the last value read is the one that remains.
			set { _request_number = value; }
		}
		/// <summary>
		/// id uses tag 2. Tags 1 and 2 are the only ones in this class below 16, so their keys are
		/// the only ones that fit in a single byte. Every other member's key takes two bytes, since
		/// all remaining tags fall between 16 and 2047.
		/// </summary>
		private int _id = default(int);
		/// <summary>
		/// The same default rule as request_number applies: id = 0 is left off the wire, and a
		/// missing tag 2 reads back as 0.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			// The serializer reads whatever value the field holds at the moment it runs, so
			// assigning after serialization has no effect on bytes already written.
			set { _id = value; }
		}
		/// <summary>
		/// Payload slots start here. Each defaults to null, and protobuf-net writes a slot only
		/// when it holds an object. A freshly built Message with zero headers therefore serializes
		/// to zero bytes.
		/// </summary>
		private com.zenmerix.async.AsyncAuthRequest _async_auth_request = null;
		/// <summary>
		/// DataFormat.Default on a nested type means length-prefixed encoding. Tag 400 with wire
		/// type 2 gives key (400 &lt;&lt; 3) | 2 = 3202, written as the varint bytes 0x82 0x19,
		/// followed by the nested message's byte length and then its bytes.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(400, IsRequired = false, Name = "async_auth_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.AsyncAuthRequest async_auth_request
		{
			// The getter returns the stored reference rather than a copy, so changes made through
			// it alter this Message's payload directly. They also show up in any other holder of
			// that same object.
			get { return _async_auth_request; }
			// Assigning null empties the slot, so tag 400 disappears from the next serialization.
			// Assigning an object with no fields set still writes the key and a zero length.
			set { _async_auth_request = value; }
		}
		/// <summary>
		/// Tags are not assigned in declaration order: 412 and 413 appear here, before 406 and 401.
		/// Only the tag number matters on the wire, so members can be moved within the class
		/// freely. Changing a number, however, breaks decoding for any peer that still uses the old
		/// one.
		/// </summary>
		private com.zenmerix.async.AsyncUnlinkDeviceRequest _async_unlink_device_request = null;
		[DefaultValue(null)]
		[ProtoMember(412, IsRequired = false, Name = "async_unlink_device_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.AsyncUnlinkDeviceRequest async_unlink_device_request
		{
			// Every accessor pair in this class has this shape: the getter returns the backing
			// field and the setter overwrites it. There is no event, copy or check on either side.
			get { return _async_unlink_device_request; }
			set { _async_unlink_device_request = value; }
		}
		/// <summary>
		/// Tag 413 follows 412. Together with the engagement and server-statistics slots declared
		/// below, the 400 block used here runs from 400 to 415.
		/// </summary>
		private com.zenmerix.async.AsyncDeviceUnlinkedRequest _async_device_unlinked_request = null;
		[DefaultValue(null)]
		[ProtoMember(413, IsRequired = false, Name = "async_device_unlinked_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.AsyncDeviceUnlinkedRequest async_device_unlinked_request
		{
			get { return _async_device_unlinked_request; }
			set { _async_device_unlinked_request = value; }
		}
		/// <summary>
		/// Setting async_connected_request and async_connection_error_request together is not
		/// prevented, so both would be written and both would be non-null after reading.
		/// </summary>
		private com.zenmerix.async.AsyncConnectedRequest _async_connected_request = null;
		[DefaultValue(null)]
		[ProtoMember(406, IsRequired = false, Name = "async_connected_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.AsyncConnectedRequest async_connected_request
		{
			get { return _async_connected_request; }
			set { _async_connected_request = value; }
		}
		private com.zenmerix.async.AsyncConnectionErrorRequest _async_connection_error_request = null;
		[DefaultValue(null)]
		[ProtoMember(407, IsRequired = false, Name = "async_connection_error_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.AsyncConnectionErrorRequest async_connection_error_request
		{
			get { return _async_connection_error_request; }
			set { _async_connection_error_request = value; }
		}
		/// <summary>
		/// From here on, several payload types are written without the com.zenmerix.async prefix.
		/// C# looks for them in this namespace before the imported com.zenmerix.common, so if a
		/// name existed in both, the type in this namespace would be used.
		/// </summary>
		private AsyncDisconnectRequest _async_disconnect_request = null;
		[DefaultValue(null)]
		[ProtoMember(401, IsRequired = false, Name = "async_disconnect_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncDisconnectRequest async_disconnect_request
		{
			get { return _async_disconnect_request; }
			set { _async_disconnect_request = value; }
		}
		/// <summary>
		/// engage_game_request (402) and game_engaged_request (403) are separate slots with their
		/// own tags. Setting one never sets or clears the other.
		/// </summary>
		private EngageGameRequest _engage_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(402, IsRequired = false, Name = "engage_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EngageGameRequest engage_game_request
		{
			get { return _engage_game_request; }
			set { _engage_game_request = value; }
		}
		private GameEngagedRequest _game_engaged_request = null;
		[DefaultValue(null)]
		[ProtoMember(403, IsRequired = false, Name = "game_engaged_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameEngagedRequest game_engaged_request
		{
			get { return _game_engaged_request; }
			set { _game_engaged_request = value; }
		}
		/// <summary>
		/// Tags 410 and 411 are declared after 402 and 403 but before 404 and 405. When adding a
		/// slot, choose a number not yet used anywhere in this class, because protobuf-net refuses
		/// a contract in which two members share a tag.
		/// </summary>
		private DisengageGameRequest _disengage_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(410, IsRequired = false, Name = "disengage_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public DisengageGameRequest disengage_game_request
		{
			get { return _disengage_game_request; }
			set { _disengage_game_request = value; }
		}
		private GameDisengagedRequest _game_disengaged_request = null;
		[DefaultValue(null)]
		[ProtoMember(411, IsRequired = false, Name = "game_disengaged_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameDisengagedRequest game_disengaged_request
		{
			get { return _game_disengaged_request; }
			set { _game_disengaged_request = value; }
		}
		/// <summary>
		/// game_created_request keeps tag 404 even though it is declared after 411. Readers and
		/// writers locate it by that number alone.
		/// </summary>
		private GameCreatedRequest _game_created_request = null;
		[DefaultValue(null)]
		[ProtoMember(404, IsRequired = false, Name = "game_created_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameCreatedRequest game_created_request
		{
			get { return _game_created_request; }
			set { _game_created_request = value; }
		}
		private EngageGameWithFriendsRequest _engage_game_with_friends_request = null;
		[DefaultValue(null)]
		[ProtoMember(405, IsRequired = false, Name = "engage_game_with_friends_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EngageGameWithFriendsRequest engage_game_with_friends_request
		{
			get { return _engage_game_with_friends_request; }
			set { _engage_game_with_friends_request = value; }
		}
		/// <summary>
		/// ask_server_statistics_request (408) and server_statistics_request (409) are independent
		/// nullable slots. Either, both or neither may be present in one Message.
		/// </summary>
		private AskServerStatisticsRequest _ask_server_statistics_request = null;
		[DefaultValue(null)]
		[ProtoMember(408, IsRequired = false, Name = "ask_server_statistics_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AskServerStatisticsRequest ask_server_statistics_request
		{
			get { return _ask_server_statistics_request; }
			set { _ask_server_statistics_request = value; }
		}
		private ServerStatisticsRequest _server_statistics_request = null;
		[DefaultValue(null)]
		[ProtoMember(409, IsRequired = false, Name = "server_statistics_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ServerStatisticsRequest server_statistics_request
		{
			get { return _server_statistics_request; }
			set { _server_statistics_request = value; }
		}
		/// <summary>
		/// Tags 414 and 415 are the highest numbers in the 400 block, declared at its end.
		/// </summary>
		private EstimateGameEngagementDurationRequest _estimate_game_engagement_duration_request = null;
		[DefaultValue(null)]
		[ProtoMember(414, IsRequired = false, Name = "estimate_game_engagement_duration_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EstimateGameEngagementDurationRequest estimate_game_engagement_duration_request
		{
			get { return _estimate_game_engagement_duration_request; }
			set { _estimate_game_engagement_duration_request = value; }
		}
		private GameEngagementDurationEstimationRequest _game_engagement_duration_estimation_request = null;
		[DefaultValue(null)]
		[ProtoMember(415, IsRequired = false, Name = "game_engagement_duration_estimation_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameEngagementDurationEstimationRequest game_engagement_duration_estimation_request
		{
			get { return _game_engagement_duration_estimation_request; }
			set { _game_engagement_duration_estimation_request = value; }
		}
		/// <summary>
		/// Tag 500 opens a second block. Its slots run up to 567 and cover action, data, chat,
		/// outcome, abort, forfeit, buddy, presence, clock, ignore-list and user-data payloads.
		/// </summary>
		private ActionRequiredRequest _action_required_request = null;
		[DefaultValue(null)]
		[ProtoMember(500, IsRequired = false, Name = "action_required_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ActionRequiredRequest action_required_request
		{
			get { return _action_required_request; }
			set { _action_required_request = value; }
		}
		private CommitActionRequest _commit_action_request = null;
		[DefaultValue(null)]
		[ProtoMember(501, IsRequired = false, Name = "commit_action_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CommitActionRequest commit_action_request
		{
			get { return _commit_action_request; }
			set { _commit_action_request = value; }
		}
		/// <summary>
		/// action_commited_request uses tag 523, far from commit_action_request at 501. The
		/// property and wire Name keep this spelling, and only the tag has to stay fixed for
		/// existing peers to decode it.
		/// </summary>
		private ActionCommitedRequest _action_commited_request = null;
		[DefaultValue(null)]
		[ProtoMember(523, IsRequired = false, Name = "action_commited_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ActionCommitedRequest action_commited_request
		{
			get { return _action_commited_request; }
			set { _action_commited_request = value; }
		}
		/// <summary>
		/// If tag 502 appears twice in one stream, protobuf rules merge the second nested message
		/// into the first rather than replacing it. Repeated scalar fields inside it end up with
		/// the last value, and repeated collections are appended.
		/// </summary>
		private MulticastDataRequest _multicast_data_request = null;
		[DefaultValue(null)]
		[ProtoMember(502, IsRequired = false, Name = "multicast_data_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public MulticastDataRequest multicast_data_request
		{
			get { return _multicast_data_request; }
			set { _multicast_data_request = value; }
		}
		/// <summary>
		/// client_data_request sits at 503, directly after multicast_data_request at 502. Its type
		/// is separate, so the two slots are filled independently.
		/// </summary>
		private ClientDataRequest _client_data_request = null;
		[DefaultValue(null)]
		[ProtoMember(503, IsRequired = false, Name = "client_data_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ClientDataRequest client_data_request
		{
			get { return _client_data_request; }
			set { _client_data_request = value; }
		}
		/// <summary>
		/// The chat slots use 524 to 526 here, and the history slots further down use 535 and 536.
		/// The chat_request slot at 105 is a different member with its own type.
		/// </summary>
		private MulticastChatRequest _multicast_chat_request = null;
		[DefaultValue(null)]
		[ProtoMember(524, IsRequired = false, Name = "multicast_chat_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public MulticastChatRequest multicast_chat_request
		{
			get { return _multicast_chat_request; }
			set { _multicast_chat_request = value; }
		}
		private ClientChatRequest _client_chat_request = null;
		[DefaultValue(null)]
		[ProtoMember(525, IsRequired = false, Name = "client_chat_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ClientChatRequest client_chat_request
		{
			get { return _client_chat_request; }
			set { _client_chat_request = value; }
		}
		private ClientChatBlockedRequest _client_chat_blocked_request = null;
		[DefaultValue(null)]
		[ProtoMember(526, IsRequired = false, Name = "client_chat_blocked_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ClientChatBlockedRequest client_chat_blocked_request
		{
			get { return _client_chat_blocked_request; }
			set { _client_chat_blocked_request = value; }
		}
		/// <summary>
		/// get_chat_history_request (535) and client_chat_history_request (536) are numbered higher
		/// than the slots that follow them. Decoding matches by tag, so this ordering does not
		/// affect how they are read.
		/// </summary>
		private GetChatHistoryRequest _get_chat_history_request = null;
		[DefaultValue(null)]
		[ProtoMember(535, IsRequired = false, Name = "get_chat_history_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GetChatHistoryRequest get_chat_history_request
		{
			get { return _get_chat_history_request; }
			set { _get_chat_history_request = value; }
		}
		private ClientChatHistoryRequest _client_chat_history_request = null;
		[DefaultValue(null)]
		[ProtoMember(536, IsRequired = false, Name = "client_chat_history_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ClientChatHistoryRequest client_chat_history_request
		{
			get { return _client_chat_history_request; }
			set { _client_chat_history_request = value; }
		}
		/// <summary>
		/// player_timeout_request takes tag 504, declared after the chat slots numbered in the 520s
		/// and 530s.
		/// </summary>
		private PlayerTimeoutRequest _player_timeout_request = null;
		[DefaultValue(null)]
		[ProtoMember(504, IsRequired = false, Name = "player_timeout_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PlayerTimeoutRequest player_timeout_request
		{
			get { return _player_timeout_request; }
			set { _player_timeout_request = value; }
		}
		/// <summary>
		/// error_request is an optional slot like the others. Nothing in this class links it to
		/// request_number, id or any other slot being set.
		/// </summary>
		private ErrorRequest _error_request = null;
		[DefaultValue(null)]
		[ProtoMember(505, IsRequired = false, Name = "error_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ErrorRequest error_request
		{
			get { return _error_request; }
			set { _error_request = value; }
		}
		/// <summary>
		/// player_presence_update_request (506) is distinct from the register and unregister
		/// presence slots at 527 and 528 and from the buddy presence slot at 517.
		/// </summary>
		private PlayerPresenceUpdateRequest _player_presence_update_request = null;
		[DefaultValue(null)]
		[ProtoMember(506, IsRequired = false, Name = "player_presence_update_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PlayerPresenceUpdateRequest player_presence_update_request
		{
			get { return _player_presence_update_request; }
			set { _player_presence_update_request = value; }
		}
		/// <summary>
		/// game_over_request (507) and game_outcome_request (508) are adjacent tags, while the
		/// confirmation slot below uses 522.
		/// </summary>
		private GameOverRequest _game_over_request = null;
		[DefaultValue(null)]
		[ProtoMember(507, IsRequired = false, Name = "game_over_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameOverRequest game_over_request
		{
			get { return _game_over_request; }
			set { _game_over_request = value; }
		}
		private GameOutcomeRequest _game_outcome_request = null;
		[DefaultValue(null)]
		[ProtoMember(508, IsRequired = false, Name = "game_outcome_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameOutcomeRequest game_outcome_request
		{
			get { return _game_outcome_request; }
			set { _game_outcome_request = value; }
		}
		/// <summary>
		/// Tag 522 falls between the forfeit numbers and the chat numbers, so the outcome-related
		/// slots are spread across 507, 508 and 522 rather than forming one run.
		/// </summary>
		private GameOutcomeConfirmationRequest _game_outcome_confirmation_request = null;
		[DefaultValue(null)]
		[ProtoMember(522, IsRequired = false, Name = "game_outcome_confirmation_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameOutcomeConfirmationRequest game_outcome_confirmation_request
		{
			get { return _game_outcome_confirmation_request; }
			set { _game_outcome_confirmation_request = value; }
		}
		/// <summary>
		/// The abort slots occupy 529, 530 and 531 in sequence. Each can be present or absent
		/// independently of the others.
		/// </summary>
		private GameAbortRequest _game_abort_request = null;
		[DefaultValue(null)]
		[ProtoMember(529, IsRequired = false, Name = "game_abort_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameAbortRequest game_abort_request
		{
			get { return _game_abort_request; }
			set { _game_abort_request = value; }
		}
		private GameAbortedRequest _game_aborted_request = null;
		[DefaultValue(null)]
		[ProtoMember(530, IsRequired = false, Name = "game_aborted_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameAbortedRequest game_aborted_request
		{
			get { return _game_aborted_request; }
			set { _game_aborted_request = value; }
		}
		private GameAbortedConfirmationRequest _game_aborted_confirmation_request = null;
		[DefaultValue(null)]
		[ProtoMember(531, IsRequired = false, Name = "game_aborted_confirmation_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameAbortedConfirmationRequest game_aborted_confirmation_request
		{
			get { return _game_aborted_confirmation_request; }
			set { _game_aborted_confirmation_request = value; }
		}
		/// <summary>
		/// The forfeit types are written fully qualified. This names the same com.zenmerix.async
		/// namespace that an unqualified lookup would search first, so the qualification does not
		/// change which type is used.
		/// </summary>
		private com.zenmerix.async.GameForfeitRequest _game_forfeit_request = null;
		[DefaultValue(null)]
		[ProtoMember(513, IsRequired = false, Name = "game_forfeit_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.GameForfeitRequest game_forfeit_request
		{
			get { return _game_forfeit_request; }
			set { _game_forfeit_request = value; }
		}
		private com.zenmerix.async.GameForfeitedRequest _game_forfeited_request = null;
		[DefaultValue(null)]
		[ProtoMember(514, IsRequired = false, Name = "game_forfeited_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.GameForfeitedRequest game_forfeited_request
		{
			get { return _game_forfeited_request; }
			set { _game_forfeited_request = value; }
		}
		/// <summary>
		/// Tags 510 to 512 are declared after 529 to 531 and 513 to 514. No member in this class
		/// uses 509, so a field arriving with that tag is stored in the extension object like any
		/// other unknown field.
		/// </summary>
		private WaitingMessagesRequest _waiting_messages_request = null;
		[DefaultValue(null)]
		[ProtoMember(510, IsRequired = false, Name = "waiting_messages_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public WaitingMessagesRequest waiting_messages_request
		{
			get { return _waiting_messages_request; }
			set { _waiting_messages_request = value; }
		}
		private WhatsNewPussycatRequest _whats_new_pussycat_request = null;
		[DefaultValue(null)]
		[ProtoMember(511, IsRequired = false, Name = "whats_new_pussycat_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public WhatsNewPussycatRequest whats_new_pussycat_request
		{
			get { return _whats_new_pussycat_request; }
			set { _whats_new_pussycat_request = value; }
		}
		/// <summary>
		/// game_status_report_request holds tag 512, the last of the 510 to 512 run.
		/// </summary>
		private GameStatusReportRequest _game_status_report_request = null;
		[DefaultValue(null)]
		[ProtoMember(512, IsRequired = false, Name = "game_status_report_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameStatusReportRequest game_status_report_request
		{
			get { return _game_status_report_request; }
			set { _game_status_report_request = value; }
		}
		/// <summary>
		/// The buddy slots take the unbroken run 515 to 520. Each is a separate member, so a list
		/// request, its content, partial updates and management can all appear together.
		/// </summary>
		private AsyncBuddyListRequest _async_buddy_list_request = null;
		[DefaultValue(null)]
		[ProtoMember(515, IsRequired = false, Name = "async_buddy_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncBuddyListRequest async_buddy_list_request
		{
			get { return _async_buddy_list_request; }
			set { _async_buddy_list_request = value; }
		}
		private AsyncBuddyListContentRequest _async_buddy_list_content_request = null;
		[DefaultValue(null)]
		[ProtoMember(516, IsRequired = false, Name = "async_buddy_list_content_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncBuddyListContentRequest async_buddy_list_content_request
		{
			get { return _async_buddy_list_content_request; }
			set { _async_buddy_list_content_request = value; }
		}
		private AsyncBuddyPresencePartialUpdateRequest _async_buddy_presence_partial_update_request = null;
		[DefaultValue(null)]
		[ProtoMember(517, IsRequired = false, Name = "async_buddy_presence_partial_update_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncBuddyPresencePartialUpdateRequest async_buddy_presence_partial_update_request
		{
			get { return _async_buddy_presence_partial_update_request; }
			set { _async_buddy_presence_partial_update_request = value; }
		}
		private AsyncBuddyManagementRequest _async_buddy_management_request = null;
		[DefaultValue(null)]
		[ProtoMember(518, IsRequired = false, Name = "async_buddy_management_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncBuddyManagementRequest async_buddy_management_request
		{
			get { return _async_buddy_management_request; }
			set { _async_buddy_management_request = value; }
		}
		/// <summary>
		/// async_buddy_added_request (519) and async_buddy_removed_request (520) can both be set on
		/// one Message. Both would then be written, and nothing here orders or reconciles them.
		/// </summary>
		private AsyncBuddyAddedRequest _async_buddy_added_request = null;
		[DefaultValue(null)]
		[ProtoMember(519, IsRequired = false, Name = "async_buddy_added_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncBuddyAddedRequest async_buddy_added_request
		{
			get { return _async_buddy_added_request; }
			set { _async_buddy_added_request = value; }
		}
		private AsyncBuddyRemovedRequest _async_buddy_removed_request = null;
		[DefaultValue(null)]
		[ProtoMember(520, IsRequired = false, Name = "async_buddy_removed_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncBuddyRemovedRequest async_buddy_removed_request
		{
			get { return _async_buddy_removed_request; }
			set { _async_buddy_removed_request = value; }
		}
		/// <summary>
		/// The presence-service slots use 532 and 533, while the register and unregister presence
		/// slots below use 527 and 528. Numeric closeness and declaration position are not linked
		/// here.
		/// </summary>
		private SubscribePresenceServiceRequest _subscribe_presence_service_request = null;
		[DefaultValue(null)]
		[ProtoMember(532, IsRequired = false, Name = "subscribe_presence_service_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SubscribePresenceServiceRequest subscribe_presence_service_request
		{
			get { return _subscribe_presence_service_request; }
			set { _subscribe_presence_service_request = value; }
		}
		private UnsubscribePresenceServiceRequest _unsubscribe_presence_service_request = null;
		[DefaultValue(null)]
		[ProtoMember(533, IsRequired = false, Name = "unsubscribe_presence_service_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public UnsubscribePresenceServiceRequest unsubscribe_presence_service_request
		{
			get { return _unsubscribe_presence_service_request; }
			set { _unsubscribe_presence_service_request = value; }
		}
		private RegisterPresenceRequest _register_presence_request = null;
		[DefaultValue(null)]
		[ProtoMember(527, IsRequired = false, Name = "register_presence_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RegisterPresenceRequest register_presence_request
		{
			get { return _register_presence_request; }
			set { _register_presence_request = value; }
		}
		private UnregisterPresenceRequest _unregister_presence_request = null;
		[DefaultValue(null)]
		[ProtoMember(528, IsRequired = false, Name = "unregister_presence_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public UnregisterPresenceRequest unregister_presence_request
		{
			get { return _unregister_presence_request; }
			set { _unregister_presence_request = value; }
		}
		/// <summary>
		/// switched_to_game_request takes tag 534, between the presence-service numbers and the
		/// chat-history numbers.
		/// </summary>
		private SwitchedToGameRequest _switched_to_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(534, IsRequired = false, Name = "switched_to_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SwitchedToGameRequest switched_to_game_request
		{
			get { return _switched_to_game_request; }
			set { _switched_to_game_request = value; }
		}
		/// <summary>
		/// Tag 600 begins the lobby block, which runs from 600 to 614. The observable-game-list
		/// slots at 620 to 622 and the observation slots at 650 to 652 come later in the class.
		/// </summary>
		private EnterLobbyRequest _enter_lobby_request = null;
		[DefaultValue(null)]
		[ProtoMember(600, IsRequired = false, Name = "enter_lobby_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EnterLobbyRequest enter_lobby_request
		{
			get { return _enter_lobby_request; }
			set { _enter_lobby_request = value; }
		}
		private LobbyEnteredRequest _lobby_entered_request = null;
		[DefaultValue(null)]
		[ProtoMember(601, IsRequired = false, Name = "lobby_entered_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyEnteredRequest lobby_entered_request
		{
			get { return _lobby_entered_request; }
			set { _lobby_entered_request = value; }
		}
		/// <summary>
		/// Exit slots 602 and 603 mirror the enter slots 600 and 601 in layout, as two independent
		/// members with consecutive tags.
		/// </summary>
		private ExitLobbyRequest _exit_lobby_request = null;
		[DefaultValue(null)]
		[ProtoMember(602, IsRequired = false, Name = "exit_lobby_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ExitLobbyRequest exit_lobby_request
		{
			get { return _exit_lobby_request; }
			set { _exit_lobby_request = value; }
		}
		private LobbyExitedRequest _lobby_exited_request = null;
		[DefaultValue(null)]
		[ProtoMember(603, IsRequired = false, Name = "lobby_exited_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyExitedRequest lobby_exited_request
		{
			get { return _lobby_exited_request; }
			set { _lobby_exited_request = value; }
		}
		private LobbyPlayerListRequest _lobby_player_list_request = null;
		[DefaultValue(null)]
		[ProtoMember(604, IsRequired = false, Name = "lobby_player_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyPlayerListRequest lobby_player_list_request
		{
			get { return _lobby_player_list_request; }
			set { _lobby_player_list_request = value; }
		}
		private AskPlayerInfoRequest _ask_player_info_request = null;
		[DefaultValue(null)]
		[ProtoMember(605, IsRequired = false, Name = "ask_player_info_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AskPlayerInfoRequest ask_player_info_request
		{
			get { return _ask_player_info_request; }
			set { _ask_player_info_request = value; }
		}
		private LobbyPlayerInfoRequest _lobby_player_info_request = null;
		[DefaultValue(null)]
		[ProtoMember(606, IsRequired = false, Name = "lobby_player_info_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyPlayerInfoRequest lobby_player_info_request
		{
			get { return _lobby_player_info_request; }
			set { _lobby_player_info_request = value; }
		}
		/// <summary>
		/// lobby_create_game_request (607) and lobby_game_created_request (608) are distinct from
		/// engage_game_request and game_created_request in the 400 block, with different types and
		/// tags.
		/// </summary>
		private LobbyCreateGameRequest _lobby_create_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(607, IsRequired = false, Name = "lobby_create_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyCreateGameRequest lobby_create_game_request
		{
			get { return _lobby_create_game_request; }
			set { _lobby_create_game_request = value; }
		}
		private LobbyGameCreatedRequest _lobby_game_created_request = null;
		[DefaultValue(null)]
		[ProtoMember(608, IsRequired = false, Name = "lobby_game_created_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyGameCreatedRequest lobby_game_created_request
		{
			get { return _lobby_game_created_request; }
			set { _lobby_game_created_request = value; }
		}
		private LobbyGameListRequest _lobby_game_list_request = null;
		[DefaultValue(null)]
		[ProtoMember(609, IsRequired = false, Name = "lobby_game_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyGameListRequest lobby_game_list_request
		{
			get { return _lobby_game_list_request; }
			set { _lobby_game_list_request = value; }
		}
		private LobbyJoinGameRequest _lobby_join_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(610, IsRequired = false, Name = "lobby_join_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyJoinGameRequest lobby_join_game_request
		{
			get { return _lobby_join_game_request; }
			set { _lobby_join_game_request = value; }
		}
		private LobbyNewPlayerRequest _lobby_new_player_request = null;
		[DefaultValue(null)]
		[ProtoMember(611, IsRequired = false, Name = "lobby_new_player_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyNewPlayerRequest lobby_new_player_request
		{
			get { return _lobby_new_player_request; }
			set { _lobby_new_player_request = value; }
		}
		/// <summary>
		/// lobby_join_denied_request takes 612, after lobby_new_player_request at 611. A reader has
		/// to check each slot on its own, because the class provides no way to ask which slot is
		/// filled.
		/// </summary>
		private LobbyJoinDeniedRequest _lobby_join_denied_request = null;
		[DefaultValue(null)]
		[ProtoMember(612, IsRequired = false, Name = "lobby_join_denied_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyJoinDeniedRequest lobby_join_denied_request
		{
			get { return _lobby_join_denied_request; }
			set { _lobby_join_denied_request = value; }
		}
		private LobbyLeaveGameRequest _lobby_leave_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(613, IsRequired = false, Name = "lobby_leave_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyLeaveGameRequest lobby_leave_game_request
		{
			get { return _lobby_leave_game_request; }
			set { _lobby_leave_game_request = value; }
		}
		private LobbyPlayerLeftGameRequest _lobby_player_left_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(614, IsRequired = false, Name = "lobby_player_left_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyPlayerLeftGameRequest lobby_player_left_game_request
		{
			get { return _lobby_player_left_game_request; }
			set { _lobby_player_left_game_request = value; }
		}
		/// <summary>
		/// player_replaced_request goes back into the 500 block at 537, and the sync-game slots
		/// after it continue the run from 538.
		/// </summary>
		private com.zenmerix.async.PlayerReplacedRequest _player_replaced_request = null;
		[DefaultValue(null)]
		[ProtoMember(537, IsRequired = false, Name = "player_replaced_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.PlayerReplacedRequest player_replaced_request
		{
			get { return _player_replaced_request; }
			set { _player_replaced_request = value; }
		}
		private LeaveSyncGameRequest _leave_sync_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(538, IsRequired = false, Name = "leave_sync_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LeaveSyncGameRequest leave_sync_game_request
		{
			get { return _leave_sync_game_request; }
			set { _leave_sync_game_request = value; }
		}
		private ResumeSyncGameRequest _resume_sync_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(539, IsRequired = false, Name = "resume_sync_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResumeSyncGameRequest resume_sync_game_request
		{
			get { return _resume_sync_game_request; }
			set { _resume_sync_game_request = value; }
		}
		/// <summary>
		/// The invitation-answer slots at 540 and 541 are separate from the invitation slots at 207
		/// to 211 in the 200 block. They use different types under different tags.
		/// </summary>
		private AnswerInvitationRequest _answer_invitation_request = null;
		[DefaultValue(null)]
		[ProtoMember(540, IsRequired = false, Name = "answer_invitation_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AnswerInvitationRequest answer_invitation_request
		{
			get { return _answer_invitation_request; }
			set { _answer_invitation_request = value; }
		}
		private InvitationAnsweredRequest _invitation_answered_request = null;
		[DefaultValue(null)]
		[ProtoMember(541, IsRequired = false, Name = "invitation_answered_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public InvitationAnsweredRequest invitation_answered_request
		{
			get { return _invitation_answered_request; }
			set { _invitation_answered_request = value; }
		}
		/// <summary>
		/// The clock slots form the run 542 to 547: pause, paused, resume, resumed, get and status,
		/// in that order.
		/// </summary>
		private PauseClockRequest _pause_clock_request = null;
		[DefaultValue(null)]
		[ProtoMember(542, IsRequired = false, Name = "pause_clock_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PauseClockRequest pause_clock_request
		{
			get { return _pause_clock_request; }
			set { _pause_clock_request = value; }
		}
		private ClockPausedRequest _clock_paused_request = null;
		[DefaultValue(null)]
		[ProtoMember(543, IsRequired = false, Name = "clock_paused_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ClockPausedRequest clock_paused_request
		{
			get { return _clock_paused_request; }
			set { _clock_paused_request = value; }
		}
		private ResumeClockRequest _resume_clock_request = null;
		[DefaultValue(null)]
		[ProtoMember(544, IsRequired = false, Name = "resume_clock_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResumeClockRequest resume_clock_request
		{
			get { return _resume_clock_request; }
			set { _resume_clock_request = value; }
		}
		private ClockResumedRequest _clock_resumed_request = null;
		[DefaultValue(null)]
		[ProtoMember(545, IsRequired = false, Name = "clock_resumed_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ClockResumedRequest clock_resumed_request
		{
			get { return _clock_resumed_request; }
			set { _clock_resumed_request = value; }
		}
		private GetClocksRequest _get_clocks_request = null;
		[DefaultValue(null)]
		[ProtoMember(546, IsRequired = false, Name = "get_clocks_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GetClocksRequest get_clocks_request
		{
			get { return _get_clocks_request; }
			set { _get_clocks_request = value; }
		}
		private ClocksStatusRequest _clocks_status_request = null;
		[DefaultValue(null)]
		[ProtoMember(547, IsRequired = false, Name = "clocks_status_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ClocksStatusRequest clocks_status_request
		{
			get { return _clocks_status_request; }
			set { _clocks_status_request = value; }
		}
		/// <summary>
		/// The ignore-list slots use 560 to 564, following the same five-part layout as the buddy
		/// slots at 515 to 520.
		/// </summary>
		private AsyncIgnoreListRequest _async_ignore_list_request = null;
		[DefaultValue(null)]
		[ProtoMember(560, IsRequired = false, Name = "async_ignore_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncIgnoreListRequest async_ignore_list_request
		{
			get { return _async_ignore_list_request; }
			set { _async_ignore_list_request = value; }
		}
		private AsyncIgnoreListContentRequest _async_ignore_list_content_request = null;
		[DefaultValue(null)]
		[ProtoMember(561, IsRequired = false, Name = "async_ignore_list_content_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncIgnoreListContentRequest async_ignore_list_content_request
		{
			get { return _async_ignore_list_content_request; }
			set { _async_ignore_list_content_request = value; }
		}
		private AsyncIgnoreManagementRequest _async_ignore_management_request = null;
		[DefaultValue(null)]
		[ProtoMember(562, IsRequired = false, Name = "async_ignore_management_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncIgnoreManagementRequest async_ignore_management_request
		{
			get { return _async_ignore_management_request; }
			set { _async_ignore_management_request = value; }
		}
		private AsyncIgnoreAddedRequest _async_ignore_added_request = null;
		[DefaultValue(null)]
		[ProtoMember(563, IsRequired = false, Name = "async_ignore_added_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncIgnoreAddedRequest async_ignore_added_request
		{
			get { return _async_ignore_added_request; }
			set { _async_ignore_added_request = value; }
		}
		private AsyncIgnoreRemovedRequest _async_ignore_removed_request = null;
		[DefaultValue(null)]
		[ProtoMember(564, IsRequired = false, Name = "async_ignore_removed_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AsyncIgnoreRemovedRequest async_ignore_removed_request
		{
			get { return _async_ignore_removed_request; }
			set { _async_ignore_removed_request = value; }
		}
		/// <summary>
		/// The property and wire Name read user_update_data_required_request, while the type is
		/// UserDataUpdateRequiredRequest, with its words in a different order. The explicit Name
		/// fixes the schema name whatever the property is called, and decoding relies only on tag
		/// 565.
		/// </summary>
		private com.zenmerix.async.UserDataUpdateRequiredRequest _user_update_data_required_request = null;
		[DefaultValue(null)]
		[ProtoMember(565, IsRequired = false, Name = "user_update_data_required_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.UserDataUpdateRequiredRequest user_update_data_required_request
		{
			get { return _user_update_data_required_request; }
			set { _user_update_data_required_request = value; }
		}
		private com.zenmerix.async.UpdateUserDataRequest _update_user_data_request = null;
		[DefaultValue(null)]
		[ProtoMember(566, IsRequired = false, Name = "update_user_data_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.UpdateUserDataRequest update_user_data_request
		{
			get { return _update_user_data_request; }
			set { _update_user_data_request = value; }
		}
		/// <summary>
		/// Tag 567 is the highest number in the 500 block.
		/// </summary>
		private com.zenmerix.async.UserDataUpdatedRequest _user_data_updated_request = null;
		[DefaultValue(null)]
		[ProtoMember(567, IsRequired = false, Name = "user_data_updated_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.UserDataUpdatedRequest user_data_updated_request
		{
			get { return _user_data_updated_request; }
			set { _user_data_updated_request = value; }
		}
		/// <summary>
		/// subscribe_to_observable_game_list_request is written fully qualified, while the slots at
		/// 621 and 622 that follow are not. Both forms resolve to types found in this namespace
		/// before the imported one.
		/// </summary>
		private com.zenmerix.async.SubscribeToObservableGameListRequest _subscribe_to_observable_game_list_request = null;
		[DefaultValue(null)]
		[ProtoMember(620, IsRequired = false, Name = "subscribe_to_observable_game_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public com.zenmerix.async.SubscribeToObservableGameListRequest subscribe_to_observable_game_list_request
		{
			get { return _subscribe_to_observable_game_list_request; }
			set { _subscribe_to_observable_game_list_request = value; }
		}
		private SubscribedToObservableGameListRequest _subscribed_to_observable_game_list_request = null;
		[DefaultValue(null)]
		[ProtoMember(621, IsRequired = false, Name = "subscribed_to_observable_game_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SubscribedToObservableGameListRequest subscribed_to_observable_game_list_request
		{
			get { return _subscribed_to_observable_game_list_request; }
			set { _subscribed_to_observable_game_list_request = value; }
		}
		private ObservableGameListRequest _observable_game_list_request = null;
		[DefaultValue(null)]
		[ProtoMember(622, IsRequired = false, Name = "observable_game_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ObservableGameListRequest observable_game_list_request
		{
			get { return _observable_game_list_request; }
			set { _observable_game_list_request = value; }
		}
		/// <summary>
		/// The observation slots at 650 to 652 leave a gap after 622. Any new member placed in that
		/// range still needs a number not already taken in this class.
		/// </summary>
		private StartObserveGameRequest _start_observe_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(650, IsRequired = false, Name = "start_observe_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public StartObserveGameRequest start_observe_game_request
		{
			get { return _start_observe_game_request; }
			set { _start_observe_game_request = value; }
		}
		private StopObserveGameRequest _stop_observe_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(651, IsRequired = false, Name = "stop_observe_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public StopObserveGameRequest stop_observe_game_request
		{
			get { return _stop_observe_game_request; }
			set { _stop_observe_game_request = value; }
		}
		private GameObservedRequest _game_observed_request = null;
		[DefaultValue(null)]
		[ProtoMember(652, IsRequired = false, Name = "game_observed_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GameObservedRequest game_observed_request
		{
			get { return _game_observed_request; }
			set { _game_observed_request = value; }
		}
		/// <summary>
		/// Tag 101 opens the lowest payload block, which runs from 100 to 111, even though it is
		/// declared near the end of the class. Position in the source carries no meaning for the
		/// wire.
		/// </summary>
		private TableRequest _table_request = null;
		[DefaultValue(null)]
		[ProtoMember(101, IsRequired = false, Name = "table_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public TableRequest table_request
		{
			get { return _table_request; }
			set { _table_request = value; }
		}
		/// <summary>
		/// chat_request (105) is a separate member from multicast_chat_request and
		/// client_chat_request in the 520s. Filling one leaves the others null.
		/// </summary>
		private ChatRequest _chat_request = null;
		[DefaultValue(null)]
		[ProtoMember(105, IsRequired = false, Name = "chat_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ChatRequest chat_request
		{
			get { return _chat_request; }
			set { _chat_request = value; }
		}
		/// <summary>
		/// auth_request (100) and async_auth_request (400) hold different types under different
		/// tags, so setting one neither sets nor clears the other.
		/// </summary>
		private AuthRequest _auth_request = null;
		[DefaultValue(null)]
		[ProtoMember(100, IsRequired = false, Name = "auth_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AuthRequest auth_request
		{
			get { return _auth_request; }
			set { _auth_request = value; }
		}
		private DisconnectRequest _disconnect_request = null;
		[DefaultValue(null)]
		[ProtoMember(103, IsRequired = false, Name = "disconnect_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public DisconnectRequest disconnect_request
		{
			get { return _disconnect_request; }
			set { _disconnect_request = value; }
		}
		private TableListRequest _table_list_request = null;
		[DefaultValue(null)]
		[ProtoMember(104, IsRequired = false, Name = "table_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public TableListRequest table_list_request
		{
			get { return _table_list_request; }
			set { _table_list_request = value; }
		}
		/// <summary>
		/// lurk_request uses tag 106, directly after chat_request at 105.
		/// </summary>
		private LurkRequest _lurk_request = null;
		[DefaultValue(null)]
		[ProtoMember(106, IsRequired = false, Name = "lurk_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LurkRequest lurk_request
		{
			get { return _lurk_request; }
			set { _lurk_request = value; }
		}
		private PlayerInfoRequest _player_info_request = null;
		[DefaultValue(null)]
		[ProtoMember(107, IsRequired = false, Name = "player_info_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PlayerInfoRequest player_info_request
		{
			get { return _player_info_request; }
			set { _player_info_request = value; }
		}
		private FindInfoRequest _find_info_request = null;
		[DefaultValue(null)]
		[ProtoMember(108, IsRequired = false, Name = "find_info_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public FindInfoRequest find_info_request
		{
			get { return _find_info_request; }
			set { _find_info_request = value; }
		}
		private StartGameRequest _start_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(109, IsRequired = false, Name = "start_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public StartGameRequest start_game_request
		{
			get { return _start_game_request; }
			set { _start_game_request = value; }
		}
		/// <summary>
		/// compressed_table_list_request (110) is independent of table_list_request (104). Both may
		/// be present, and both are written if set.
		/// </summary>
		private CompressedTableListRequest _compressed_table_list_request = null;
		[DefaultValue(null)]
		[ProtoMember(110, IsRequired = false, Name = "compressed_table_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CompressedTableListRequest compressed_table_list_request
		{
			get { return _compressed_table_list_request; }
			set { _compressed_table_list_request = value; }
		}
		private BuddyListRequest _buddy_list_request = null;
		[DefaultValue(null)]
		[ProtoMember(111, IsRequired = false, Name = "buddy_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public BuddyListRequest buddy_list_request
		{
			get { return _buddy_list_request; }
			set { _buddy_list_request = value; }
		}
		/// <summary>
		/// Tag 200 starts a block that runs from 200 to 220. Its key is (200 &lt;&lt; 3) | 2 =
		/// 1602, which encodes as the two bytes 0xC2 0x0C.
		/// </summary>
		private YourTurnRequest _your_turn_request = null;
		[DefaultValue(null)]
		[ProtoMember(200, IsRequired = false, Name = "your_turn_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public YourTurnRequest your_turn_request
		{
			get { return _your_turn_request; }
			set { _your_turn_request = value; }
		}
		/// <summary>
		/// ok_request is an ordinary nullable slot at tag 201. An OKRequest object with no fields
		/// set is still written as a key plus a zero length, so it reads back as non-null.
		/// </summary>
		private OKRequest _ok_request = null;
		[DefaultValue(null)]
		[ProtoMember(201, IsRequired = false, Name = "ok_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public OKRequest ok_request
		{
			get { return _ok_request; }
			set { _ok_request = value; }
		}
		private EndMatchRequest _end_match_request = null;
		[DefaultValue(null)]
		[ProtoMember(202, IsRequired = false, Name = "end_match_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EndMatchRequest end_match_request
		{
			get { return _end_match_request; }
			set { _end_match_request = value; }
		}
		private NewPlayerRequest _new_player_request = null;
		[DefaultValue(null)]
		[ProtoMember(203, IsRequired = false, Name = "new_player_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public NewPlayerRequest new_player_request
		{
			get { return _new_player_request; }
			set { _new_player_request = value; }
		}
		/// <summary>
		/// leave_game_request takes tag 205, directly after new_player_request at 203.
		/// </summary>
		private LeaveGameRequest _leave_game_request = null;
		[DefaultValue(null)]
		[ProtoMember(205, IsRequired = false, Name = "leave_game_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LeaveGameRequest leave_game_request
		{
			get { return _leave_game_request; }
			set { _leave_game_request = value; }
		}
		private ChangeVisibilityRequest _change_visibility_request = null;
		[DefaultValue(null)]
		[ProtoMember(206, IsRequired = false, Name = "change_visibility_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ChangeVisibilityRequest change_visibility_request
		{
			get { return _change_visibility_request; }
			set { _change_visibility_request = value; }
		}
		private InitiateInvitationRequest _initiate_invitation_request = null;
		[DefaultValue(null)]
		[ProtoMember(207, IsRequired = false, Name = "initiate_invitation_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public InitiateInvitationRequest initiate_invitation_request
		{
			get { return _initiate_invitation_request; }
			set { _initiate_invitation_request = value; }
		}
		/// <summary>
		/// invitation_request (208) is separate from the initiate, cancelled, denied and accepted
		/// slots around it. Each keeps its own tag from 207 to 211.
		/// </summary>
		private InvitationRequest _invitation_request = null;
		[DefaultValue(null)]
		[ProtoMember(208, IsRequired = false, Name = "invitation_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public InvitationRequest invitation_request
		{
			get { return _invitation_request; }
			set { _invitation_request = value; }
		}
		private InvitationCancelledRequest _invitation_cancelled_request = null;
		[DefaultValue(null)]
		[ProtoMember(209, IsRequired = false, Name = "invitation_cancelled_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public InvitationCancelledRequest invitation_cancelled_request
		{
			get { return _invitation_cancelled_request; }
			set { _invitation_cancelled_request = value; }
		}
		private InvitationDeniedRequest _invitation_denied_request = null;
		[DefaultValue(null)]
		[ProtoMember(210, IsRequired = false, Name = "invitation_denied_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public InvitationDeniedRequest invitation_denied_request
		{
			get { return _invitation_denied_request; }
			set { _invitation_denied_request = value; }
		}
		private InvitationAcceptedRequest _invitation_accepted_request = null;
		[DefaultValue(null)]
		[ProtoMember(211, IsRequired = false, Name = "invitation_accepted_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public InvitationAcceptedRequest invitation_accepted_request
		{
			get { return _invitation_accepted_request; }
			set { _invitation_accepted_request = value; }
		}
		/// <summary>
		/// The rematch slots occupy 212 to 214. Accept and accepted are distinct members with
		/// distinct types.
		/// </summary>
		private RematchAcceptRequest _rematch_accept_request = null;
		[DefaultValue(null)]
		[ProtoMember(212, IsRequired = false, Name = "rematch_accept_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RematchAcceptRequest rematch_accept_request
		{
			get { return _rematch_accept_request; }
			set { _rematch_accept_request = value; }
		}
		private RematchAcceptedRequest _rematch_accepted_request = null;
		[DefaultValue(null)]
		[ProtoMember(213, IsRequired = false, Name = "rematch_accepted_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RematchAcceptedRequest rematch_accepted_request
		{
			get { return _rematch_accepted_request; }
			set { _rematch_accepted_request = value; }
		}
		private RematchInvitationRequest _rematch_invitation_request = null;
		[DefaultValue(null)]
		[ProtoMember(214, IsRequired = false, Name = "rematch_invitation_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RematchInvitationRequest rematch_invitation_request
		{
			get { return _rematch_invitation_request; }
			set { _rematch_invitation_request = value; }
		}
		private UserAgentRequest _user_agent_request = null;
		[DefaultValue(null)]
		[ProtoMember(215, IsRequired = false, Name = "user_agent_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public UserAgentRequest user_agent_request
		{
			get { return _user_agent_request; }
			set { _user_agent_request = value; }
		}
		private LobbyContentRequest _lobby_content_request = null;
		[DefaultValue(null)]
		[ProtoMember(216, IsRequired = false, Name = "lobby_content_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public LobbyContentRequest lobby_content_request
		{
			get { return _lobby_content_request; }
			set { _lobby_content_request = value; }
		}
		/// <summary>
		/// hotswap_table_request (217) and table_request (101) are unrelated slots. Setting one has
		/// no effect on the other.
		/// </summary>
		private HotswapTableRequest _hotswap_table_request = null;
		[DefaultValue(null)]
		[ProtoMember(217, IsRequired = false, Name = "hotswap_table_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public HotswapTableRequest hotswap_table_request
		{
			get { return _hotswap_table_request; }
			set { _hotswap_table_request = value; }
		}
		private KickRequest _kick_request = null;
		[DefaultValue(null)]
		[ProtoMember(218, IsRequired = false, Name = "kick_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public KickRequest kick_request
		{
			get { return _kick_request; }
			set { _kick_request = value; }
		}
		/// <summary>
		/// The property and its wire Name are both spelled refrech_rights_request, while the type
		/// is RefreshRightsRequest. A schema generated from this contract shows the field under the
		/// refrech spelling.
		/// </summary>
		private RefreshRightsRequest _refrech_rights_request = null;
		[DefaultValue(null)]
		[ProtoMember(219, IsRequired = false, Name = "refrech_rights_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RefreshRightsRequest refrech_rights_request
		{
			get { return _refrech_rights_request; }
			set { _refrech_rights_request = value; }
		}
		/// <summary>
		/// player_info_changed_request takes 220, the top of the 200 block, and is separate from
		/// player_info_request at 107.
		/// </summary>
		private PlayerInfoChangedRequest _player_info_changed_request = null;
		[DefaultValue(null)]
		[ProtoMember(220, IsRequired = false, Name = "player_info_changed_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PlayerInfoChangedRequest player_info_changed_request
		{
			get { return _player_info_changed_request; }
			set { _player_info_changed_request = value; }
		}
		/// <summary>
		/// ping_request has the highest tag in the class, 777. Its key is (777 &lt;&lt; 3) | 2 =
		/// 6218, encoded as the bytes 0xCA 0x30, which is still two bytes like every other tag from
		/// 16 to 2047.
		/// </summary>
		private PingRequest _ping_request = null;
		[DefaultValue(null)]
		[ProtoMember(777, IsRequired = false, Name = "ping_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PingRequest ping_request
		{
			get { return _ping_request; }
			set { _ping_request = value; }
		}
		
		#region Implementation of IExtensible
		/// <summary>
		/// extensionObject holds protobuf-net's buffer of fields read from the wire whose tags
		/// match no ProtoMember here. It stays null until the library asks for it to be created.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Because this is an explicit interface implementation, it can only be called through an
		/// IExtensible reference. Extensible.GetExtensionObject takes the field by ref so it can
		/// allocate and store a new extension when createIfMissing is true and none exists yet.
		/// With false, it returns the current field value, which may be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
}
