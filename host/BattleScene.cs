/*
 * Builds the battle scene's objects in a fixed order: the camera and managers, the 18-tile board,
 * the spawns and networked controllers, then the turn bar, HUD and disk drive, and last the touch
 * pad, menus and status objects. Handlers reach their targets by object name through Find and
 * Drive when they run, not when they are made, so a button can exist before the component it
 * calls. That same lookup means a rename here must be matched in those calls. BuildDrive must
 * follow BuildTurnBar, because it places its draw slots under the CMD Prompt that it finds by
 * name.
 */
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;
using static Host.Scene;

namespace Host
{
    /// <summary>Scene 1 "Battle": the board, the HUD the battle scripts look up, and their UI wiring.</summary>
    static class BattleScene
    {
        /// <summary>
        /// X positions of the six board columns and Y positions of the three rows; tile n sits at
        /// column (n-1)%6 and row (n-1)/6, so tile 8 lands at (-78, -21).
        /// </summary>
        static readonly float[] ColumnX = { -131, -78, -25, 29, 82, 135 };
        static readonly float[] RowY = { 0, -21, -42 };

        /// <summary>
        /// Looks up Draw when a handler runs, so the slot handlers work even though Draw is added
        /// at the end of BuildDrive; the Disk Drive must be active at that moment.
        /// </summary>
        static Draw Drive() { return Find<Draw>("Disk Drive"); }

        public static void Build() {
            GameObject camera = Obj("Main Camera");
            camera.transform.position = new Vector3(-0.1f, 0, -10);
            Add<Camera>(camera);
            Add<MainCamera>(camera);
            Add<AnalogGlitch>(camera);
            Add<DigitalGlitch>(camera);
            Add<EventSystem>(Obj("EventSystem"));
            Add<AudioManager>(Obj("AudioManager"), a => a.sounds = Sounds.All());
            Add<AdManager>(Obj("AdManager"));
            Add<Chronos.Timekeeper>(Obj("Timekeeper"));

            // Tiles are numbered 1 to 18 in row order; columns 0-2 get the Mtile sprite and
            // playerTile 1, columns 3-5 the PTile sprite and playerTile 2, so tile 10 (column 3,
            // row 1) belongs to player 2.
            for (int n = 1; n <= 18; n++) {
                int column = (n - 1) % 6;
                GameObject tile = Obj("Tile " + n).At(ColumnX[column], RowY[(n - 1) / 6]);
                Add<SpriteRenderer>(tile, r => r.sprite = new Sprite { name = column < 3 ? "Mtile" : "PTile" });
                // Anim turns each name into a trigger parameter on the tile's animator.
                Anim(tile, "p1", "p2", "p1Broken", "p2Broken", "p1Advancing", "p2Advancing", "p1Revert", "p2Revert");
                Add<BoxCollider2D>(tile, c => c.size = new Vector2(53, 21));
                // Each tile holds two child animators: InnerAnim and OuterAnim, and only OuterAnim
                // also gets a SpriteRenderer.
                Anim(Obj("InnerAnim", tile), "blank", "cracked", "focus2");
                GameObject outer = Obj("OuterAnim", tile);
                Anim(outer, "blank", "focus1");
                Add<SpriteRenderer>(outer);
                // Add runs this setup at once, so it reads the current n and needs no
                // per-iteration copy.
                Add<Tile>(tile, t => { t.tileID = n; t.playerTile = column < 3 ? 1 : 2; });
            }
            // Each spawn point also gets a 10 by 10 BoxCollider2D, added through the object of the
            // component that Add returns.
            Add<Player1Spawn>(Obj("Player1Spawn").At(-78, -22)).gameObject.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
            Add<Player2Spawn>(Obj("Player2Spawn").At(78, -22)).gameObject.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);

            // StateManager, VS, Status, Health Text, Ready and the turn bar each carry a
            // NetworkIdentity beside their script.
            GameObject grid = Obj("Battle Grid");
            Add<StateManager>(grid);
            Add<NetworkIdentity>(grid);
            BuildTurnBar();
            GameObject vs = Obj("VS");
            Add<VS>(vs);
            Anim(vs, "VS", "KO");
            Add<NetworkIdentity>(vs);
            BuildHud();
            BuildDrive();

            // TouchControls.Start hides the pad in Swipe mode before Tutorial.Start looks for it.
            GameObject touch = Obj("Touch Controls", null, true);
            // foreach gives each lambda its own x, so TouchUp calls Action("Up"); the
            // TouchControls lookup happens at press time, after the component below is added.
            foreach (string x in new[] { "Up", "Down", "Left", "Right", "Card", "Auto", "Cycle" })
                Btn("Touch" + x, touch, () => touch.GetComponent<TouchControls>().Action(x));
            Add<TouchControls>(touch);
            GameObject menu = Obj("Battle Menu", null, true);
            // Tutorial is added after this button, so the handler finds it through the menu's name
            // only when clicked.
            Btn("Battle Button", menu, () => Find<Tutorial>("Battle Menu").BattleButtonPress());
            Txt("Battle Text", menu);
            Add<Tutorial>(menu);
            Anim(menu, "BattleMenuOpen");
            Add<InGameOptions>(Obj("Options"));
            // The in-game Options Menu sits at (5100, -1000), and its Disconnect button calls
            // InGameOptions on the separate Options object.
            GameObject options = Obj("Options Menu", null, true).At(5100, -1000);
            Btn("Disconnect Button", options, () => Find<InGameOptions>("Options").Disconnect());

            GameObject status = Obj("Status");
            Add<Status>(status);
            Add<NetworkIdentity>(status);
            GameObject health = Obj("Health Text");
            Add<HealthText>(health);
            Add<NetworkIdentity>(health);
            GameObject ready = Obj("Ready");
            Animator readyAnim = Anim(ready, "Ready", "Danger");
            // Both the Ready and Danger clips get the same events: GlitchFX with 0.5 at time 0,
            // then GlitchFX with 0 and ReadyCall at time 1, in that order.
            foreach (string clip in new[] { "Ready", "Danger" })
                readyAnim.events[clip] = new System.Collections.Generic.List<AnimationEvent> {
                    new AnimationEvent { time = 0, functionName = "GlitchFX", parameter = 0.5f },
                    new AnimationEvent { time = 1, functionName = "GlitchFX", parameter = 0f },
                    new AnimationEvent { time = 1, functionName = "ReadyCall" },
                };
            Add<Ready>(ready);
            Add<NetworkIdentity>(ready);
            Add<BattleName>(Obj("Battle Name"));
            Add<TileTest>(Obj("TileTest"));
        }

        /// <summary>The turn bar with the parts its inspector points at.</summary>
        static void BuildTurnBar() {
            GameObject bar = Obj("Turn Bar", null, true);
            Text number = Txt("Turn Number", bar, "1");
            EnergyBar limit = Add<EnergyBar>(Obj("Turn Time Limit", bar));
            Image manageCheck = Img("Manage Check", bar), discardCheck = Img("Discard Check", bar);
            // A local function, so the click handlers fetch TurnBar at click time; the component
            // itself is only added after the buttons exist.
            TurnBar turnBar() => bar.GetComponent<TurnBar>();
            // Shown at load, so that Draw finds its slots; the round's start hides it until the Drive opens.
            GameObject prompt = Obj("CMD Prompt", null, true);
            // HighlightedDraw receives 9991 to 9994 for the four commands, 0 to 9 for the draw
            // slots and -1 to -5 for the hand slots, so no two buttons share a code.
            Btn("Collect", prompt, () => turnBar().Collect()).OnSelect(() => Drive().HighlightedDraw(9991));
            GameObject manage = Btn("Manage", prompt, () => turnBar().Manage()).OnSelect(() => Drive().HighlightedDraw(9992));
            GameObject discard = Btn("Discard", prompt, () => turnBar().Discard()).OnSelect(() => Drive().HighlightedDraw(9993));
            Btn("Run", prompt, () => turnBar().Run()).OnSelect(() => Drive().HighlightedDraw(9994));
            // TurnBar receives the text, energy bar, both check images and the prompt built above;
            // Manage and Discard are passed as their Button components.
            Add<TurnBar>(bar, t => {
                t.turnNumber = number;
                t.turnTimeLimit = limit;
                t.manageButton = manage.GetComponent<Button>();
                t.discardButton = discard.GetComponent<Button>();
                t.manageCheck = manageCheck;
                t.discardCheck = discardCheck;
                t.cmdPrompt = prompt;
            });
            Add<NetworkIdentity>(bar);
        }

        /// <summary>Names, health, auto meters, status and focus indicators of both players.</summary>
        static void BuildHud() {
            // Each player's HUD objects are made at the root with a P1 or P2 prefix, so P1 Health
            // Bar and P2 Health Bar are separate bars with a maximum of 1000, and each Auto Buffs
            // bar tops out at 5.
            foreach (string p in new[] { "P1", "P2" }) {
                Txt(p + "Text1"); Txt(p + "Text2"); Txt(p + "AttackText");
                Add<EnergyBar>(Obj(p + " Health Bar"), e => e.valueMax = 1000);
                Add<EnergyBar>(Obj(p + " Auto Buffs"), e => e.valueMax = 5);
                GameObject charge = Obj(p + " Auto Charge");
                Add<EnergyBar>(charge);
                // The auto charge object carries both an EnergyBar and an EnergyBarBase.
                Add<EnergyBarBase>(charge);
                Anim(Obj(p + "Status"), "statusOK", "statusStun", "statusEX", "statusBurn", "statusIced");
                Anim(Obj(p + "Fade"), "fade");
            }
            Txt("Player1Name"); Txt("Player2Name");
            // Each focus and advance indicator gets a single trigger named after the object
            // itself.
            foreach (string f in new[] { "MFocus", "PFocus", "MAdvance", "PAdvance" })
                Anim(Obj(f), f);
        }

        /// <summary>The Disk Drive: draw slots (in the CMD Prompt), hand slots and the card details.</summary>
        static void BuildDrive() {
            // GameObject.Find sees only active objects, so this relies on BuildTurnBar having
            // created CMD Prompt active before this runs.
            GameObject drive = Obj("Disk Drive", null, true), prompt = GameObject.Find("CMD Prompt");
            for (int n = 1; n <= 10; n++) {
                // The for variable n is shared by all iterations, so the handlers capture the copy
                // i; without it every slot would see the n of 11 that is left after the loop.
                int i = n - 1;
                // A click runs CardSelect, ManageTrigger and DiscardTrigger in that order with the
                // same index, slot 1 passing 0; selecting highlights that index, and deselecting
                // resets the highlight.
                GameObject slot = Btn("Card Slot " + n, prompt, () => { Drive().CardSelect(i); Drive().ManageTrigger(i); Drive().DiscardTrigger(i); })
                    .OnSelect(() => Drive().HighlightedDraw(i), () => Drive().HighlightDrawReset());
                Txt("Fuel Cost " + n, slot);
                Img("DrawCard" + n, slot);
            }
            for (int n = 1; n <= 5; n++) {
                // Hand slot 3 removes hand index 2 on click and highlights -3 on select; hand
                // slots have no deselect handler.
                int i = n;
                Btn("Hand Slot " + n, drive, () => Drive().RemoveHandCard(i - 1)).OnSelect(() => Drive().HighlightedDraw(-i));
            }
            // The card detail texts and images are children of the drive, so they follow its
            // active state.
            Txt("HandDamageNumber", drive); Txt("CardsInDeck", drive);
            Img("Card Art", drive); Img("Element", drive);
            Txt("DamageNumber", drive); Txt("CardName", drive); Txt("CardText", drive);
            // Draw is added only once every slot and detail object next to it exists.
            Add<Draw>(drive);
        }
    }
}
