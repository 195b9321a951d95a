using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Plays the part of the editor's scenes: each scene name builds its root object with the
    /// project class the scene holds; the engine stand-in wires its serialized fields.
    /// </summary>
    public static class Scenes
    {
        public static void Register()
        {
            Root<Elsavio.GlobalModal.GlobalModalController>("GlobalModal");
            Root<Elsavio.UI.ContactController>("Contact");
            Shop<Elsavio.UI.ShopFrontCharacter, Elsavio.UI.ItemShopInnerCharacter>("Shop", Elsavio.UI.ShopController.ShopType.ItemShop);
            Shop<Elsavio.UI.MedalShopFrontCharacter, Elsavio.UI.MedalShopInnerCharacter>("MedalShop", Elsavio.UI.ShopController.ShopType.MedalShop);
            Root<Elsavio.UI.OpeningMovieController>("OpeningMovie");
            // The gem charge modal (PlayerInfo holds one): a pack picture for each pack number 1 to 14 in its row and
            // its confirm panel; the confirm and error panels stay hidden until opened.
            EngineLoop.RegisterPrefab<Elsavio.UI.GemChargeModal>(modal =>
            {
                Fill(modal.transform.Find("prefChargesItem").GetComponent<Elsavio.UI.ChargesItem>(), "spriteItemList", 14);
                Fill(modal.transform.Find("chargesConfirmPanel").GetComponent<Elsavio.UI.ChargesConfirmPanel>(), "spriteItemList", 14);
                Hide(modal, "chargesConfirmPanel", "errorPanel");
            });
            Root<Elsavio.UI.ExpeditionController>("Expedition");
            EngineLoop.RegisterScene("Login", () =>
            {
                var login = new GameObject("Login").AddComponent<Elsavio.Login.LoginController>();
                // RefundPanel relabels the first two options of its account-type dropdown.
                var accountType = login.GetComponentInChildren<Elsavio.Login.RefundPanel>(true).GetComponentsInChildren<UnityEngine.UI.Dropdown>(true)[0];
                accountType.options.Add(new UnityEngine.UI.Dropdown.OptionData());
                accountType.options.Add(new UnityEngine.UI.Dropdown.OptionData());
            });
            EngineLoop.RegisterScene("BattleScene", () =>
            {
                var battle = new GameObject("BattleScene").AddComponent<Elsavio.BattleScene.BattleController>();
                // The raid-boss result has four reward chests (counts 1 to 4 index them), each an icon and a label.
                var raid = battle.GetComponentInChildren<Elsavio.BattleScene.MonoBehaviours.ResultRaidBossUIView>(true);
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                var treasures = raid.GetType().GetField("_treasures", flags);
                var chests = System.Array.CreateInstance(treasures.FieldType.GetElementType(), 4);
                for (var i = 0; i < chests.Length; i++)
                {
                    var chest = System.Activator.CreateInstance(chests.GetType().GetElementType(), true);
                    chest.GetType().GetField("_treasureIcon", flags).SetValue(chest, Child<UnityEngine.UI.Image>(raid.transform, "treasure" + i));
                    chest.GetType().GetField("_bonusText", flags).SetValue(chest, Child<UnityEngine.UI.Text>(raid.transform.Find("treasure" + i), "bonusText"));
                    chests.SetValue(chest, i);
                }
                treasures.SetValue(raid, chests);
            });
            RegisterStory();
            RegisterGacha();
            RegisterArena();
            RegisterHanboko();
            RegisterMain();
            // The character size checker (a debug tool): five slots, each a character id field, a sorting-order field and a skin dropdown.
            EngineLoop.RegisterScene("CharacterSizeChecker", () =>
            {
                var checker = new GameObject("CharacterSizeChecker").AddComponent<ElsavioDebug.CharacterSizeChacker.CharacterSizeChecker>();
                foreach (var field in new[] { "_characterIdToInputFields", "_orderInLayerToInputFields", "_evolutionLevelToDropDowns" })
                {
                    Fill(checker, field, 5);
                }
            });
        }

        // Raid-boss event
        private static void RegisterHanboko()
        {
            EngineLoop.RegisterScene("Hanboko", () =>
            {
                var hanboko = new GameObject("Hanboko").AddComponent<Elsavio.UI.HanbokoController>();
                // Two tabs, each with its list, detail container and scroller: the active bosses (the top panel first) and the ended ones.
                foreach (var field in new[] { "containerList", "bossDetailContainerList", "scrollerList" })
                {
                    Fill(hanboko, field, 2);
                }
                Ids(Fill(hanboko, "tabList", 2));
                // The boss prefabs are assets, not scene objects: kept under an inactive holder.
                var prefabs = new GameObject("prefabs");
                prefabs.transform.SetParent(hanboko.transform, false);
                prefabs.SetActive(false);
                hanboko.transform.Find("bossPanelPref").SetParent(prefabs.transform, false);
                var detail = hanboko.transform.Find("bossDetailPref").GetComponent<Elsavio.UI.HanbokoDetailPanel>();
                detail.transform.SetParent(prefabs.transform, false);
                // A boss detail has an emblem per tribe it can be restricted to: human, demon, ham.
                Fill(detail, "emblemList", 3);
                // The modals, alerts and labels the code only ever turns on stay hidden until then.
                Hide(hanboko, "rewardDetailPanel", "battleDetailPanel", "getRewardModal", "bpRecoverByItemModal", "helpPanel", "guildRankingPanel", "pointRankingPanel", "hanbokoPastRecordsPanel", "endEventAlert", "processing");
                Hide(hanboko.transform.Find("eventChatController"), "guildPlayerInfoPanel", "guildInfoPanel", "overlay");
                Hide(hanboko.transform.Find("guildRankingPanel"), "noRankingTop50", "noRankingMyRank");
                Hide(hanboko.transform.Find("hanbokoPastRecordsPanel/recordPiecePref"), "labelAWin", "labelBWin");
                Hide(hanboko.transform.Find("hanbokoTopPanel"), "closedText");
                Hide(detail, "feverLabel", "labelEnableTribe");
                Viewports(hanboko);
            });
        }

        // Gacha and lucky box
        private static void RegisterGacha()
        {
            EngineLoop.RegisterScene("Gacha", () =>
            {
                var gacha = new GameObject("Gacha").AddComponent<Elsavio.UI.GachaController>();
                // One slot per GachaType (13), per tab (7), per detail slot (9) and per VIP alert (5); a button's id is its slot.
                var slots = new[] { "btnGachaList", "btnCloseConfirmList", "confirmPanelList", "tabList", "gachaPanelList", "gachaCommentList", "btnDetailList", "vipGachaAlertList" };
                var counts = new[] { 13, 13, 13, 7, 7, 7, 9, 5 };
                for (int i = 0; i < slots.Length; i++)
                {
                    var parts = Fill(gacha, slots[i], counts[i]);
                    for (int j = 0; j < counts[i]; j++)
                    {
                        var button = parts.GetValue(j) as Elsavio.BtnCommon;
                        if (button != null)
                        {
                            button.id = j;
                        }
                    }
                }
                // Hidden until the code shows them: the confirm panels, the result, detail, alerts and modals, and the event and lucky-bag tabs (shown when such entries exist).
                foreach (var field in new[] { "confirmPanelList", "gachaResult", "detailPanel", "notEnoughGoldAlert", "notEnoughMedalAlert", "notEnoughCoinAlert", "notEnoughTicketModal", "notOpenModal", "processing", "characterContainer", "gachaCommentWrappr" })
                {
                    var part = gacha.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gacha);
                    foreach (var o in part as Array ?? new[] { part })
                    {
                        (o as GameObject ?? ((Component)o).gameObject).SetActive(false);
                    }
                }
                gacha.transform.Find("tabList5").gameObject.SetActive(false);
                gacha.transform.Find("tabList6").gameObject.SetActive(false);
            });
        }

        // Arena and event arena: three opponent panels (a panel's id indexes the candidates), two
        // summary history rows, five characters a deck; the event arena has three departments (a
        // button's id is its index) and each ranking two tabs. Panels and modals start hidden.
        private static void RegisterArena()
        {
            EngineLoop.RegisterScene("Arena", () =>
            {
                var arena = new GameObject("Arena").AddComponent<Elsavio.UI.ArenaController>();
                Arena(arena);
                Hide(arena, "coolTimePanel", "processing", "shopNotOpenAlert", "coolTimeRecoverModal", "arenaPlayCountResetModal", "arenaInfo", "arenaHistoryPanel", "arenaRankingPanel");
            });
            EngineLoop.RegisterScene("EventArena", () =>
            {
                var arena = new GameObject("EventArena").AddComponent<Elsavio.UI.EventArenaController>();
                Arena(arena);
                Ids(Fill(arena, "btnDepartmentList", 3));
                foreach (var field in new[] { "bgDepartmentList", "txtCurrentRankList", "txtGetSpeedList" })
                {
                    Fill(arena, field, 3);
                }
                Hide(arena.transform.Find("arenaRankingPanel/arenaRankingPiecePref"), "labelOwn");
                Hide(arena, "processing", "eventArenaRecoverModal", "arenaInfo", "arenaHistoryPanel", "arenaRankingPanel", "eventArenaReceivePanel", "endEventAlert", "remainNumRecoverTimePopUp", "btnRecover", "btnRecoverInTop", "helpPanel", "alertCloseEvent");
            });
        }

        private static void Arena(Component root)
        {
            Ids(Fill(root, "arenaPanelList", 3));
            foreach (var piece in (Component[])Fill(root, "arenaHistoryPieceList", 2))
            {
                piece.gameObject.SetActive(false);
            }
            foreach (var c in root.GetComponentsInChildren<Component>(true))
            {
                foreach (var field in new[] { "battleCharacterList", "characterList", "characterIconList" })
                {
                    if (c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic) != null)
                    {
                        Fill(c, field, 5);
                    }
                }
                if (c.GetType().GetField("tabList", BindingFlags.Instance | BindingFlags.NonPublic) != null)
                {
                    Ids(Fill(c, "tabList", 2));
                    Fill(c, "contentList", 2);
                }
                if (c is Elsavio.UI.ArenaPlayerInfoPanel || c is Elsavio.UI.EventArenaPlayerInfoPanel)
                {
                    c.gameObject.SetActive(false);
                }
            }
        }

        private static void Ids(Array buttons)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                ((Elsavio.BtnCommon)buttons.GetValue(i)).id = i;
            }
        }

        private static void Hide(Component root, params string[] fields)
        {
            foreach (var field in fields)
            {
                root.transform.Find(field).gameObject.SetActive(false);
            }
        }

        // Story, game story, training and trial
        private static void RegisterStory()
        {
            EngineLoop.RegisterScene("Story", () =>
            {
                // The map is hidden until an episode opens it; its star bar has a box per reward threshold (three).
                var story = new GameObject("Story").AddComponent<Elsavio.UI.StoryController>();
                var map = story.GetComponentInChildren<Elsavio.UI.StoryMap>(true);
                map.gameObject.SetActive(false);
                foreach (var field in new[] { "txtNormalAchievementList", "txtEliteAchievementList", "imgNormalTreasureBoxList", "imgEliteTreasureBoxList", "spriteCloseTreasureBoxList", "spriteOpenTreasureBoxList" })
                {
                    Fill(map, field, 3);
                }
                // An episode's map holds a stage button per stage of the episode, as far as the map has its stages loaded.
                Action<string, UnityEngine.Object> stages = (path, panel) =>
                {
                    var chapter = (Elsavio.UI.StoryController.ChapterData)map.GetType().GetField("chapterData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(map);
                    var episode = chapter.EpisodeDataList.First(e => e.ID.ToString() == new string(path.Where(char.IsDigit).ToArray()));
                    var list = path.Contains("/Elite") ? episode.EliteStageDataList : episode.NormalStageDataList;
                    Fill((Component)panel, "btnStageList", list == null ? 0 : list.Length);
                };
                EngineLoop.RegisterResources("Story/NormalEpisode/", stages);
                EngineLoop.RegisterResources("Story/EliteEpisode/", stages);
            });
            Root<Elsavio.UI.GameStory.GameStoryController>("GameStory");
            // Training has a panel per kind (defeat count, damage); Trial a panel per trial (four).
            Panels<Elsavio.UI.TrainingController>("Training", 2);
            Panels<Elsavio.UI.TrialController>("Trial", 4);
        }

        // The main page
        private static void RegisterMain()
        {
            EngineLoop.RegisterScene("Main", () =>
            {
                var main = new GameObject("Main").AddComponent<Elsavio.UI.MyPageController>();
                // The daily quest attention has a mark for each of the attention types 0 to 2.
                Fill(main, "dailyQuestAttentionList", 3);
                // The stage buttons the page unlocks start locked.
                foreach (var name in new[] { "btnShop", "btnMedalShop", "btnGacha", "btnStory", "btnArena", "btnTrial", "btnTraining", "btnExpedition", "btnGuild", "btnRaidBoss" })
                {
                    main.transform.Find(name).GetComponent<Elsavio.UI.BtnLoadLevel>().SetEnable(false, false);
                }
                // What the page only ever turns on (the buttons it shows, the badges, the panels it opens) stays hidden until then.
                Hide(main, "btnShop", "btnMedalShop", "btnExpedition", "btnEvent", "guildChatController", "informationController", "openConditionPanel", "quitApplicationPanel",
                    "iconGachaNotice", "iconShopNotice", "iconBigBossNotice", "iconNormalBossNotice", "iconEquipNotice", "iconSkillNotice");
                // The avatar button and the notices button are images (the page sets their sprite and colour).
                main.transform.Find("playerStatusController/btnOpenPlayerStatus").gameObject.AddComponent<UnityEngine.UI.Image>();
                main.transform.Find("informationController/btnInformation").gameObject.AddComponent<UnityEngine.UI.Image>();
                // The chat has three tabs (guild, world, messages); its badge and the panels it opens start hidden.
                var chat = main.transform.Find("guildChatController").GetComponent<Elsavio.UI.GuildChatController>();
                Ids(Fill(chat, "tabList", 3));
                Fill(chat, "contentList", 3);
                Fill(chat, "inputList", 3);
                Hide(chat, "iconNotice", "overlay", "guildPlayerInfoPanel", "guildInfoPanel");
                Viewports(chat);
                // The stage buttons whose screens the host registers load them (the guild, raid-boss, GvG and side-story screens are not in this code).
                foreach (var name in new[] { "Shop", "Gacha", "Story", "Arena", "Trial", "Training", "Expedition" })
                {
                    main.transform.Find("btn" + name).GetComponent<Elsavio.UI.BtnLoadLevel>().SetSceneName(name);
                }
                // A notice row's unread marks and category labels show when the code turns them on.
                Hide(main.transform.Find("informationController/informationPanelPref"), "iconUnread", "iconUnreceived", "labelImportant", "labelEvent", "labelCampaign", "labelApology", "labelPresent", "labelGacha");
                Profile(main.transform.Find("playerStatusController"));
                main.transform.Find("btnMedalShop").GetComponent<Elsavio.UI.BtnLoadLevel>().SetSceneName("MedalShop");
                // The lucky box (the login bonus holds it) has three rewards; its open button, a picture greyed until
                // the box can be opened, and its notice stand on the page; the panel, its curtain and its closed-sale
                // buttons stay hidden until shown.
                var box = main.GetComponentInChildren<Elsavio.UI.LuckyBoxPanel>(true);
                Fill(box, "luckyBoxItemList", 3);
                var open = box.transform.Find("btnOpenLuckyBoxPanel").GetComponent<Elsavio.BtnCommon>();
                open.gameObject.AddComponent<UnityEngine.UI.Image>().color = Color.gray;
                open.SetEnable(false);
                Hide(box, "noticeBalloon", "curtain", "closePurchaseBtnWrapper");
                open.transform.SetParent(main.transform, false);
                box.transform.Find("noticeBalloon").SetParent(main.transform, false);
                box.gameObject.SetActive(false);
            });
        }

        // The profile's panels: a push toggle per target and time flag, a help category's title, each link panel's key.
        private static void Profile(Transform status)
        {
            var push = status.Find("pushNotificationSettingPanel").GetComponent<Elsavio.UI.PushNotificationSettingPanel>();
            Fill(push, "targetToggles", Enum.GetValues(typeof(Elsavio.Core.Game.PushNotification.TargetFlag)).Length);
            Fill(push, "timeToggles", Enum.GetValues(typeof(Elsavio.Core.Game.PushNotification.TimeFlag)).Length);
            Child<UnityEngine.UI.Text>(status.Find("helpPanel/categoryPref"), "txtTitle");
            foreach (var link in new[] { "officialSitePanel:OFFICIAL_SITE_KEY", "wikiPanel:OFFICIAL_WIKI_KEY", "twitterPanel:TWITTER_KEY" })
            {
                var parts = link.Split(':');
                var key = typeof(Elsavio.UI.OpenURLPanel).GetField(parts[1], BindingFlags.Static | BindingFlags.NonPublic).GetRawConstantValue();
                typeof(Elsavio.UI.OpenURLPanel).GetField("urlKey", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(status.Find(parts[0]).GetComponent<Elsavio.UI.OpenURLPanel>(), key);
            }
        }

        // A chat view's scroller shows its lines through the viewport its prefab holds.
        private static void Viewports(Component root)
        {
            foreach (var view in root.GetComponentsInChildren<Elsavio.Chat.AbstractChatUIContainer>(true))
            {
                var scroller = view.transform.Find("chatScroller").GetComponent<UnityEngine.UI.ScrollRect>();
                var viewport = new GameObject("viewport");
                viewport.transform.SetParent(scroller.transform, false);
                scroller.viewport = (RectTransform)viewport.transform;
            }
        }

        private static void Panels<T>(string name, int count) where T : Component
        {
            EngineLoop.RegisterScene(name, () =>
            {
                var root = new GameObject(name).AddComponent<T>();
                var panels = (Elsavio.UI.TrialTrainingPanel[])Fill(root, "panelList", count);
                for (int i = 0; i < count; i++)
                {
                    panels[i].id = i;
                }
                // The stage info, not-open modal and no-chance alert stay hidden until opened.
                root.GetComponentInChildren<Elsavio.UI.TrialTrainingStageInfo>().gameObject.SetActive(false);
                root.GetComponentInChildren<Elsavio.UI.NotOpenModal>().gameObject.SetActive(false);
                root.GetComponentInChildren<Elsavio.UI.AlertModal>().gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// Gives a serialized array the elements a scene or prefab holds: a child per element carrying
        /// the element's component (or the child itself for GameObject, or a blank sprite), as the engine wires a single field.
        /// </summary>
        public static Array Fill(Component owner, string field, int count)
        {
            var info = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var type = info.FieldType.GetElementType();
            var array = Array.CreateInstance(type, count);
            for (int i = 0; i < count; i++)
            {
                if (type == typeof(Sprite))
                {
                    array.SetValue(Activator.CreateInstance(type, true), i);
                    continue;
                }
                var child = new GameObject(field + i);
                child.transform.SetParent(owner.transform, false);
                array.SetValue(type == typeof(GameObject) ? (object)child : child.AddComponent(type), i);
            }
            info.SetValue(owner, array);
            return array;
        }

        private static T Child<T>(Transform parent, string name) where T : Component
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent, false);
            return child.AddComponent<T>();
        }

        // A shop of its type, with the front and inner characters that shop holds (the inner one's own voices and bought state).
        // The inner character has six talk animations: ItemShopInnerCharacter greets for 1 to 5 and plays its idle line for 6.
        private static void Shop<TFront, TInner>(string name, Elsavio.UI.ShopController.ShopType type) where TFront : Component where TInner : Elsavio.UI.ShopInnerCharacter
        {
            EngineLoop.RegisterScene(name, () =>
            {
                var shop = new GameObject(name).AddComponent<Elsavio.UI.ShopController>();
                shop.GetType().GetField("shopType", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(shop, type);
                shop.transform.Find("frontCharacter").gameObject.AddComponent<TFront>();
                UnityEngine.Object.DestroyImmediate(shop.transform.Find("innerCharacter").gameObject);
                var inner = Child<TInner>(shop.transform, "innerCharacter");
                typeof(Elsavio.UI.ShopInnerCharacter).GetField("talkAnimationNum", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(inner, 6);
                shop.GetType().GetField("innerCharacter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(shop, inner);
            });
        }

        private static void Root<T>(string name) where T : Component
        {
            EngineLoop.RegisterScene(name, () => new GameObject(name).AddComponent<T>());
        }
    }
}
