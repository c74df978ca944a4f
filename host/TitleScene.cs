using System;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Host.Scene;

namespace Host
{
    /// <summary>Scene 0 "Title": the objects, inspector values and UI wiring the title scene holds.</summary>
    static class TitleScene
    {
        static NetworkMgr Net() { return GameObject.Find("Network").GetComponent<NetworkMgr>(); }
        static T Get<T>(string name) where T : Component { return Find<T>(name); }

        public static void Build() {
            // Data first: Deck, DeckEditor and Shop read Data.data in their Awake.
            Add<Data>(Obj("Data"));
            Add<AudioManager>(Obj("AudioManager"), a => a.sounds = Sounds.All());
            Add<EventSystem>(Obj("EventSystem"));
            GameObject camera = Obj("Main Camera").At(-0.1f, 0);
            Add<Camera>(camera);
            Add<MainCamera>(camera);
            Obj("Background").AddComponent<SpriteRenderer>();
            Obj("Menu GIF").AddComponent<SpriteRenderer>();
            Add<Canvas>(Obj("Online UI")).gameObject.AddComponent<Buttons>();

            // Title buttons and network texts
            Txt("Version Text", null, "v1");
            Txt("NetworkStateText", null, "OFFLINE");
            GameObject engage = Obj("EngageButton");
            GameObject cancel = Obj("CancelButton", null, false, false);
            Btn("MP", null, () => Get<Stop>("Stop").StartMP(), "ENGAGE");
            GameObject stop = Btn("Stop", null, () => Get<Stop>("Stop").StopMP(), "CANCEL");
            Add<Stop>(stop, s => { s.engageButton = engage; s.cancelButton = cancel; });
            Add<Connection>(Btn("PublicButton", null, () => Get<Connection>("PublicButton").ChangeState()));
            Txt("PublicText", null, "PUBLIC");
            Btn("RoomButton");
            Txt("RoomText", GameObject.Find("RoomButton"), "PUBLIC MATCH");
            Field("InputFieldRoomName", null, "MatchText", "PlaceholderMatch", () => Net().Password());
            Field("InputFieldIPAddress", null, "Text");
            Field("InputFieldPlayerName", null, "PlayerNameText");
            Btn("ButtonTraining", null, () => Get<DeckEditor>("Deck Editor").PromptTraining());
            Btn("ButtonStartHost", null, () => Net().StartupHost());
            Btn("ButtonJoinGame", null, () => Net().JoinGame());
            Btn("BattleButton");
            Btn("PracticeButton");
            Btn("SkinButton");
            Btn("Level");
            Btn("AdButton", null, () => Get<AdManager>("AdManager").ShowRewardedAd());
            Add<Animator>(Obj("Loading"));
            Add<AdManager>(Obj("AdManager"));

            BuildDeckEditor();
            BuildPanels();
            BuildOptions();
            BuildShop();
        }

        static void BuildDeckEditor() {
            Add<Collection>(Obj("Collection"));
            Add<Deck>(Obj("Deck"), d => {
                d.aggro = new Sprite { name = "Aggro Button" };
                d.midrange = new Sprite { name = "Midrange Button" };
                d.control = new Sprite { name = "Control Button" };
                d.newHex = Obj("New Hex", null, false, false).AddComponent<Hex>();
            });
            Btn("Deck Button", null, () => Get<DeckEditor>("Deck Editor").DeckPopUp());
            Btn("DeckButtonLeft", null, () => Get<Deck>("Deck").DeckSwitch(-1));
            Btn("DeckButtonRight", null, () => Get<Deck>("Deck").DeckSwitch(1));

            GameObject editor = Obj("Deck Editor", null, true);
            editor.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -984);
            Deck deck() => Get<Deck>("Deck");
            Collection coll() => Get<Collection>("Collection");

            GameObject cards = Obj("Deck Editor Objects", editor, true);
            Txt("CardCount", cards);
            Txt("DeckNumberText", cards);
            Img("DeckOutline", cards);
            Btn("AggroButton", cards, () => deck().DeckTypeSwitch(true));
            Txt("AggroFuel", cards); Txt("MidrangeFuel", cards); Txt("ControlFuel", cards);
            Txt("CardRank", cards); Txt("DamageNumber", cards); Txt("CardNameH", cards); Txt("CardText", cards);
            Img("Card Art", cards); Img("Element", cards);
            Btn("HexButton2", cards, () => deck().DeckHexSwitch("Deck"));
            Btn("DeckUp", cards, () => deck().DeckButtonUp());
            Btn("DeckDown", cards, () => deck().DeckButtonDown());
            Btn("CollectionUp", cards, () => coll().CollectionButtonUp());
            Btn("CollectionDown", cards, () => coll().CollectionButtonDown());
            foreach (string mode in new[] { "Damage", "Index", "Fuel", "Alpha", "Element" })
                Btn("Sort" + mode, cards, () => deck().SortBy(mode));
            Btn("DeleteDeckButton", cards, () => deck().PromptDelete());
            for (int n = 1; n <= 5; n++) {
                int i = n;
                CardSlot("Deck Slot " + i, "CardImage" + i, cards, () => deck().RemoveCard(i))
                    .OnSelect(() => coll().Highlighted(100 + i), () => coll().HighlightReset());
                CardSlot("Collection Slot " + i, "CollImage" + i, cards, () => coll().AddCard(i))
                    .OnSelect(() => coll().Highlighted(i), () => coll().HighlightReset());
            }

            GameObject hexes = Obj("Hex Editor", editor, true);
            hexes.GetComponent<RectTransform>().anchoredPosition = new Vector2(-2000, 0);
            Txt("HexCostH", hexes); Txt("HexNameH", hexes); Txt("HexText", hexes);
            Img("Hex Art", hexes);
            Btn("HexButton", hexes, () => deck().DeckHexSwitch("Hex"));
            Btn("HexCollectionUp", hexes, () => coll().HexCollectionButtonUp());
            Btn("HexCollectionDown", hexes, () => coll().HexCollectionButtonDown());
            Btn("DeleteHexButton", hexes, () => deck().PromptDeleteHex());
            for (int n = 1; n <= 5; n++) {
                int i = n;
                if (i <= 3)
                    HexSlot("Hex Slot " + i, "HexImage" + i, hexes, () => deck().RemoveHex(i))
                        .OnSelect(() => coll().HighlightedHex(100 + i), () => coll().HighlightHexReset());
                HexSlot("Hex Collection " + i, "HexCollectionImage" + i, hexes, () => coll().AddHex(i))
                    .OnSelect(() => coll().HighlightedHex(i), () => coll().HighlightHexReset());
            }

            Field("DeckNameInputField", editor, "DeckNameText", "DeckNamePlaceholder", () => Get<DeckEditor>("Deck Editor").SaveDeckName());
            Btn("HelpButton", editor, () => Get<DeckEditor>("Deck Editor").PromptDeckTutorial());
            Add<DeckEditor>(editor);
        }

        static GameObject CardSlot(string name, string icon, GameObject parent, Action click) {
            GameObject slot = Btn(name, parent, click);
            Txt("FuelCost", slot); Txt("Quantity", slot); Txt("CardName", slot);
            Img(icon, slot);
            return slot;
        }

        static GameObject HexSlot(string name, string icon, GameObject parent, Action click) {
            GameObject slot = Btn(name, parent, click);
            Txt("HexCost", slot); Txt("HexName", slot);
            Img(icon, slot);
            return slot;
        }

        /// <summary>Message panels, moved on and off screen by the code.</summary>
        static void BuildPanels() {
            DeckEditor editor() => Get<DeckEditor>("Deck Editor");
            Deck deck() => Get<Deck>("Deck");
            GameObject Panel(string name, float x = 2000, float y = 122) { return Obj(name, null, true).At(x, y); }

            GameObject deckMessage = Panel("Deck Message", 2000, 0);
            Btn("DeckOKButton", deckMessage, () => deck().DeleteDeck(1));
            Btn("DeckCancelButton", deckMessage, () => deck().DeleteDeck(0));
            GameObject hexMessage = Panel("Hex Message", 2000, 0);
            Btn("HexOKButton", hexMessage, () => deck().DeleteHexes(1));
            Btn("HexCancelButton", hexMessage, () => deck().DeleteHexes(0));
            Btn("DeckLimitButton", Panel("Deck Limit Message"), () => editor().DeckLimit());
            GameObject tutorial = Panel("Tutorial Message");
            Btn("TutorialOKButton", tutorial, () => editor().PlayTutorial());
            Btn("TutorialSkipButton", tutorial, () => editor().SkipTutorial());
            GameObject training = Panel("Training Menu");
            Btn("TrainingModeButton", training);
            Btn("TrainingButton", training);
            Btn("TutorialButton", training);
            Btn("Deck Exit Button", Panel("Deck Tutorial Message"), () => editor().PromptDeckTutorial());
            Btn("DisconnectMessageButton", Panel("Disconnect Message", 3500, -1000), () => editor().PlayerDisconnected(false));

            GameObject escape = Panel("Escape Menu", 5100, -1000);
            Add<Escape>(escape);
            Btn("EscapeNo", escape, () => Get<Escape>("Escape Menu").ExitEscape());
            Btn("EscapeYes", escape, () => Get<Escape>("Escape Menu").ExitGame());
            Btn("Escape Button", null, () => Get<Escape>("Escape Menu").PromptEscape());

            GameObject social = Obj("SocialMenu", null, true);
            social.GetComponent<RectTransform>().anchoredPosition = new Vector2(4700, -77.2f);
            Btn("DiscordButton", social, () => Get<Social>("SocialMenu").OpenLink("Discord"));
            Btn("TwitterButton", social, () => Get<Social>("SocialMenu").OpenLink("Twitter"));
            Btn("WebsiteButton", social, () => Get<Social>("SocialMenu").OpenLink("Website"));
            Add<Social>(social);
            Btn("Social Button", null, () => Get<Social>("SocialMenu").OpenCloseSocial());
        }

        static void BuildOptions() {
            GameObject go = Obj("Options");
            Options options() => go.GetComponent<Options>();
            GameObject panel = Obj("Options Menu", null, true).At(2000, 122);
            Btn("OptionsButton", null, () => { options().Configure(); panel.transform.position = new Vector3(0, 0, 0); });
            Btn("OptionsCloseButton", panel, () => panel.transform.position = new Vector3(2000, 122, 0));
            GameObject region = Btn("RegionButton", panel, () => options().RegionSwitch());
            Text regionText = Txt("RegionText", region);
            Tgl("PingToggle", panel, () => options().TogglePing());
            Tgl("NetworkConnectionToggle", panel, () => options().ToggleNetworkConnection());
            Sld("SFXVolume", panel); Txt("SFXText", panel);
            Sld("MusicVolume", panel); Txt("MusicText", panel);
            GameObject touch = Obj("TouchButtons", panel, true);
            Btn("PadButton", touch, () => options().TouchMode("Pad"));
            Btn("SwipeButton", touch, () => options().TouchMode("Swipe"));

            GameObject skin = Obj("Skin Panel", null, true);
            GameObject skinPlayer = Obj("SkinPlayer", skin);
            Anim(skinPlayer, "t1", "t2", "t3", "idle");
            Add<DPSpritePalette>(skinPlayer);
            Add<DPSpritePaletteUI>(Obj("TWHalf", skin));
            Txt("PaletteName", skin); Txt("TauntName", skin);
            Btn("PaletteLeft", skin, () => options().GetPalette(-1));
            Btn("PaletteRight", skin, () => options().GetPalette(1));
            Btn("TauntLeft", skin, () => options().GetTaunt(-1));
            Btn("TauntRight", skin, () => options().GetTaunt(1));
            Add<Options>(go, o => o.regionText = regionText);
        }

        static void BuildShop() {
            GameObject shop = Obj("ShopMenu", null, true, false);
            Shop get() => shop.GetComponent<Shop>();
            Txt("PalettesName", shop);
            Add<DPSpritePalette>(Obj("PlayerPalette", shop));
            Anim(Obj("PlayerTaunt", shop), "t1", "t2", "t3", "idle");
            Btn("ShopPaletteLeft", shop, () => get().BrowsePalette(-1));
            Btn("ShopPaletteRight", shop, () => get().BrowsePalette(1));
            Btn("PaletteMoneyButton", shop, () => { if (Store.Purchase("palette")) get().PurchasePalette("Cash"); }, "");
            Btn("PaletteBitsButton", shop, () => get().PurchasePalette("Bits"), "");
            Btn("TauntMoneyButton", shop, null, "");
            Btn("TauntBitsButton", shop, null, "");
            Btn("AdMoneyButton", shop, () => { if (Store.Purchase("remove ads")) Data.data.AdBlock(); });
            GameObject confirm = Obj("Purchase Confirm Menu", shop, true).At(2000, 122);
            Txt("PurchaseText", confirm);
            Add<Shop>(shop);
            // The first click activates the menu, whose Awake opens it; later clicks open and close it.
            bool awoken = false;
            Btn("ShopButton", null, () => { if (!awoken) { awoken = true; shop.SetActive(true); } else get().OpenCloseShop(); });
        }
    }
}
