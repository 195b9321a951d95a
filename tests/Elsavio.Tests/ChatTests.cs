/*
 * Tests the chat views. The guild, world and event rooms share RoomWorks, which covers listing,
 * polling in new messages, the alert for each refused post and a successful post. Private chat and
 * the block list are tested separately. SignIn sets a one-second polling interval, so a replaced
 * list answer shows up during the waits. Every test that starts polling ends with StopPolling
 * before the harness is disposed.
 */
using System.Linq;
using Elsavio.Chat;
using Elsavio.Core.WebApi.Response;
using Elsavio.UI;
using UniRx;
using UnityEngine;
using Xunit;

namespace Elsavio.Tests
{
    public class ChatTests
    {
        /// <summary>
        /// ID 9 is the value the private-chat and block tests expect as TargetPlayerID.
        /// </summary>
        private const string BOB = "{'ID': 9, 'Name': 'Bob', 'Level': 3, 'AvatarCharacterID': 101}";

        private static string Messages(params string[] messages)
        {
            return "{'Messages': [" + string.Join(", ", messages) + "]}";
        }

        private static string Message(uint id, string text, string player)
        {
            // CreatedAt is offset by the ID, so messages with higher IDs are later.
            return "{'ID': " + id + ", 'Message': '" + text + "', 'CreatedAt': " + (1500000000 + id) + ", 'Player': " + player + "}";
        }

        /// <summary>An alert as the screen starts with it: closed.</summary>
        private static GameObject Closed(Component owner, string alert)
        {
            var gameObject = Harness.Part(owner, alert);
            // Deactivating the alert first means a later wait on activeSelf passes only when the
            // view opens it again.
            gameObject.SetActive(false);
            return gameObject;
        }

        /// <summary>
        /// Ends the rooms' polling and lets a request still on the wire finish before the
        /// stand-in server closes.
        /// </summary>
        private static void StopPolling()
        {
            EngineLoop.Reset();
            System.Threading.Thread.Sleep(200);
        }

        /// <summary>What sign-in leaves: the session, the config master (polling every second) and the player's status (ID 7).</summary>
        private static void SignIn(Harness h)
        {
            // The one-second PollingInterval is what lets polled answers arrive within the tests'
            // waits.
            h.Answer("Master/ConfigMaster", "{'MasterVersion': 'm1', 'PollingInterval': 1}")
                .Answer("PlayerStatus/Get", "{'PlayerID': 7, 'Name': 'Ann'}");
            var server = h.Server;
            GlobalContainer.SetPlayerIDAndSessionID(7, "session");
            var loaded = false;
            GlobalContainer.LoadMinimum().Subscribe(_ => loaded = true);
            // Waits for LoadMinimum and for PlayerInfo to load; player ID 7 is how the views tell
            // own messages apart.
            Harness.RunUntil(() => loaded && PlayerInfo.Instance.isLoad);
        }

        /// <summary>
        /// A room's view lists the server's messages (own ones as own pieces), polls in new ones,
        /// posts and reloads, and shows the alert each refusal calls for.
        /// </summary>
        private static void RoomWorks(Harness h, string room, System.Func<AbstractChatUIContainer> open)
        {
            // The second message comes from player 7, so it is drawn as a MyChatPiece.
            h.Answer("Chat/" + room + "ChatMessageList", Messages(Message(1, "hi", BOB), Message(2, "mine", "{'ID': 7, 'Name': 'Ann'}")));
            var view = open();
            var wrapper = view.transform.Find("chatWrapper");
            Harness.RunUntil(() => wrapper.childCount == 2);
            Assert.Equal("Bob", Harness.Part<UnityEngine.UI.Text>(wrapper.GetChild(0), "txtPlayerName").text);
            Assert.NotNull(wrapper.GetChild(1).GetComponent<MyChatPiece>());

            h.Answer("Chat/" + room + "ChatMessageList", Messages(Message(1, "hi", BOB), Message(3, "new", BOB)));
            // The count goes from 2 to 3 even though this answer omits message 2. Messages already
            // shown stay, and message 1 is not added twice.
            Harness.RunUntil(() => wrapper.childCount == 3);
            Assert.Equal("new", Harness.Part<UnityEngine.UI.Text>(wrapper.GetChild(2), "txtComment").text);

            var input = Harness.Part<UnityEngine.UI.InputField>(view, "inputField");
            var alerts = new[] { "{'Limited': true}", "{'NoAuthority': true}", "{'InvalidMessage': true}", "{'HasGarbledCharacters': true}" };
            // Each refusal pairs with the alert at the same index: two refusals share the
            // limitation alert and two share the special-character alert.
            var shown = new[] { "alertLimitationPost", "alertLimitationPost", "alertInputSpecialCharacter", "alertInputSpecialCharacter" };
            for (var i = 0; i < alerts.Length; i++)
            {
                h.Answer("Chat/Post" + room + "ChatMessage", "{'Error': " + alerts[i] + "}");
                input.text = "bad";
                var alert = Closed(view, shown[i]);
                Harness.Tap(Harness.Part<BtnCommon>(view, "btnPost"));
                Harness.RunUntil(() => alert.activeSelf);
                // A refused post keeps the typed text in the input.
                Assert.Equal("bad", input.text);
            }

            h.Answer("Chat/Post" + room + "ChatMessage", "{'Error': null}")
                .Answer("Chat/" + room + "ChatMessageList", Messages(Message(1, "hi", BOB), Message(3, "new", BOB), Message(4, "hello", "{'ID': 7, 'Name': 'Ann'}")));
            input.text = "hello";
            Harness.Tap(Harness.Part<BtnCommon>(view, "btnPost"));
            // A successful post clears the input, and the reload adds message 4.
            Harness.RunUntil(() => wrapper.childCount == 4 && input.text == "");
            // Last, because the four refused posts were recorded too.
            var post = h.Requests("Chat/Post" + room + "ChatMessage").Last();
            Assert.Equal("hello", post.Field("Message"));
        }

        [Fact]
        public void GuildAndWorldChatListPollPostAndAlertAndTheEventRoomIsItsTeams()
        {
            using (var h = new Harness())
            {
                SignIn(h);
                RoomWorks(h, "Guild", () =>
                {
                    var guild = new GameObject("GuildChat").AddComponent<GuildChatContainer>();
                    // The guild's name is shown in the header from the Guild passed to Init.
                    guild.Init(GlobalContainer.ChatManager.GuildChatHandler, new Core.WebApi.Response.Guild.Guild { Name = "Knights" });
                    Assert.Equal("Knights", Harness.Part<UnityEngine.UI.Text>(guild, "txtGuildName").text);
                    return guild;
                });
                RoomWorks(h, "Global", () =>
                {
                    var world = new GameObject("WorldChat").AddComponent<WorldChatContainer>();
                    world.Init(GlobalContainer.ChatManager.GlobalChatHandler);
                    return world;
                });
                // World posts carry no EventID field.
                Assert.All(h.Requests("Chat/PostGlobalChatMessage"), r => Assert.Null(r.Field("EventID")));

                // The event room is the team's own: its lists and posts name the team's room.
                h.Answer("Chat/EventChatMessageList", Messages(Message(1, "hi", BOB)))
                    .Answer("Chat/PostEventChatMessage", "{'Error': null}");
                var team = new GameObject("EventChat").AddComponent<EventChatContainer>();
                // Handler 12 names the event room; every request from it must carry EventID 12.
                team.Init(GlobalContainer.ChatManager.GetEventChatHandler(12), "Team A");
                Assert.Equal("Team A", Harness.Part<UnityEngine.UI.Text>(team, "txtForceName").text);
                Harness.RunUntil(() => team.transform.Find("chatWrapper").childCount == 1);
                // A load that fails, and that the player cancels, does not end the polling.
                System.IO.File.Delete(System.IO.Path.Combine(h.DataDir, "Chat/EventChatMessageList.json"));
                Harness.Shown<GlobalModal.SystemErrorPanel>();
                // Cancelling the error closes it; the next line shows that polling goes on
                // regardless.
                GlobalContainer.GlobalModalHandler.Close(new GlobalModal.GlobalModalEvent { Command = GlobalModal.GlobalModalCommand.Cancel });
                h.Answer("Chat/EventChatMessageList", Messages(Message(1, "hi", BOB), Message(2, "back", BOB)));
                Harness.RunUntil(() => team.transform.Find("chatWrapper").childCount == 2);
                Harness.Part<UnityEngine.UI.InputField>(team, "inputField").text = "go";
                Harness.Tap(Harness.Part<BtnCommon>(team, "btnPost"));
                Harness.RunUntil(() => h.Requests("Chat/PostEventChatMessage").Any());
                // Every list and post request for this room carries EventID 12.
                Assert.All(h.Requests("Chat/EventChatMessageList").Concat(h.Requests("Chat/PostEventChatMessage")), r => Assert.Equal("12", r.Field("EventID")));
                StopPolling();
            }
        }

        [Fact]
        public void PrivateChatListsConversationsOpensOneAndShowsTheBlockedAlert()
        {
            using (var h = new Harness())
            {
                SignIn(h);
                h.Answer("Chat/PrivateChatList", "{'PrivateChats': [{'Player': " + BOB + ", 'LastGroupChatMessagedAt': 1500000000, 'ChatMessage': " + Message(5, "yo", BOB) + "}]}")
                    .Answer("Chat/PrivateChatMessageList", Messages(Message(5, "yo", BOB), Message(6, "hey", BOB)))
                    .Answer("Chat/PostPrivateChatMessage", "{'Error': {'Blocked': true}}");
                var list = new GameObject("MessageList").AddComponent<MessageListController>();
                var opened = new System.Collections.Generic.List<OtherPlayerStatus>();
                list.OnOpenMessage.Subscribe(opened.Add);
                // Loads the conversation list from PrivateChatList; one conversation gives one row
                // showing its last message.
                list.SetMessageList();
                var rows = list.transform.Find("messageListWrapper");
                Harness.RunUntil(() => rows.childCount == 1);
                Assert.Equal("yo", Harness.Part<UnityEngine.UI.Text>(rows.GetChild(0), "txtComment").text);
                Harness.Tap(Harness.Part<BtnCommon>(rows.GetChild(0), "btnOpen"));
                // Opening a row emits that conversation's other player.
                Assert.Equal("Bob", Assert.Single(opened).Name);

                // As the chat controllers open a conversation.
                var chat = new GameObject("MessageChat").AddComponent<MessageChatContainer>();
                // The handler is chosen by the other player's ID, 9, which every request then
                // names as TargetPlayerID.
                chat.Init(GlobalContainer.ChatManager.GetPrivateChatHandler(opened[0].ID), opened[0].Name);
                var wrapper = chat.transform.Find("chatWrapper");
                Harness.RunUntil(() => wrapper.childCount == 2);
                // First, because polling may have sent the list more than once by now.
                Assert.Equal("9", h.Requests("Chat/PrivateChatMessageList").First().Field("TargetPlayerID"));

                Harness.Part<UnityEngine.UI.InputField>(chat, "inputField").text = "hello";
                var blocked = Closed(chat, "alertBlockPost");
                var done = Closed(chat, "alertDonePost");
                Harness.Tap(Harness.Part<BtnCommon>(chat, "btnPost"));
                Harness.RunUntil(() => blocked.activeSelf);
                // A Blocked refusal opens only the block alert, not the done alert.
                Assert.False(done.activeSelf);
                Assert.Equal("9", h.Requests("Chat/PostPrivateChatMessage").Single().Field("TargetPlayerID"));
                StopPolling();
            }
        }

        [Fact]
        public void BlockListShowsTheBlockedPlayersAndUnblockingRemovesTheRow()
        {
            using (var h = new Harness())
            {
                h.Answer("Guild/GetOwn", "{'Guild': {'ID': 5, 'Name': 'Oak', 'Category': 'NormalOpen'}}")
                    .Answer("Chat/BlockPlayerList", "{'BlockPlayers': [" + BOB + ", {'ID': 10, 'Name': 'Cid', 'Level': 8}]}")
                    .Answer("Chat/UnblockPrivateChatMessage", "{'Error': null}");
                // The message list's block setting in Main's chat, which a guild member has.
                var chat = Harness.Part<GuildChatController>(MainPageTests.Open(h, "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60, 'GuildID': 5}"), "guildChatController");
                Harness.RunUntil(() => chat.gameObject.activeSelf);
                // One frame lets the chat controller start before its block setting is tapped.
                EngineLoop.RunFrame();
                var list = Harness.Part<MessageListController>(chat, "messageListController");
                Harness.Tap(Harness.Part<BtnCommon>(list, "btnBlockSetting"));
                var panel = Harness.Part<MessageBlockListPanel>(list, "messageBlockListPanel");
                var rows = panel.transform.Find("blockListWrapper");
                Harness.RunUntil(() => rows.childCount == 2);
                Assert.Equal(new[] { "Bob", "Cid" }, rows.Cast<Transform>().Select(r => Harness.Part<UnityEngine.UI.Text>(r, "txtPlayerName").text));

                var unblocked = Closed(panel, "alertUnblocked");
                Harness.Tap(Harness.Part<BtnCommon>(rows.GetChild(0), "btnUnBlock"));
                // Unblocking deactivates the first row rather than destroying it, so the child
                // count stays 2 while the second row remains.
                Harness.RunUntil(() => !rows.GetChild(0).gameObject.activeSelf);
                Assert.Equal("9", h.Requests("Chat/UnblockPrivateChatMessage").Single().Field("TargetPlayerID"));
                Assert.True(rows.GetChild(1).gameObject.activeSelf);
                Assert.True(unblocked.activeSelf);
            }
        }
    }
}
