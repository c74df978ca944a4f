/*
 * Builds a card as a Unity component that fills in its own stats from a numeric code and can be
 * ordered against other cards. The constructor stores the code and calls CardIndex. CardIndex
 * first copies the current deck type from Data.data, then a switch sets the name, sprites, fuel
 * cost, rank, element, damage, description and three per-deck cost labels. For most codes the fuel
 * cost depends on that copied deck type, so a card only picks up a later deck change when
 * CardIndex runs again. CompareTo reads the mode field of the card it is called on to choose its
 * sort key, so callers set mode before they sort.
 */
using UnityEngine;

/// <summary>
/// Implementing IComparable&lt;Card&gt; lets the default comparer, for example in a parameterless
/// List&lt;Card&gt;.Sort, call CompareTo. The ordering is not fixed: it changes with the mode
/// field.
/// </summary>
public class Card : MonoBehaviour, System.IComparable<Card> {

    //stats
    public int cardIndex;
    /// <summary>
    /// Display name, compared by the Alpha sort. It need not match the sprite asset names loaded
    /// with it: Shock Cannon loads the "Burst Cannon" sprites, and Fuel Siphon loads the "EX"
    /// sprites.
    /// </summary>
    public string cardName;

    /// <summary>
    /// Small icon loaded from the "Sprites/Card Icons" path under a Resources folder.
    /// Resources.Load returns null when no Sprite exists at that path, so a null here means the
    /// path did not resolve.
    /// </summary>
    public Sprite cardIcon;
    /// <summary>
    /// Fuel this card costs for the deck type copied at setup; the Fuel sort compares it. Reserve
    /// and Auto cards use a fixed value whatever the deck type. Every other case chooses one of
    /// three values by deck type.
    /// </summary>
    public int fuelCost;
    /// <summary>
    /// Letter grade, one of D, C, B, A or S in the shown cases. The Excavate (45) and Fuel Siphon
    /// (999) cases do not set it, so those cards keep whatever rank the object already held, which
    /// is null on a fresh object.
    /// </summary>
    public string rank;
    /// <summary>
    /// Base damage number, read by the Damage sort. It is 0 for cards whose effect is not a direct
    /// hit, such as every Auto card, Advance, Emergency Repair and all Mod cards.
    /// </summary>
    public int damage;
    /// <summary>
    /// Holds "Aggro", "Control" or "Midrange" in every shown case. These are the same words the
    /// fuel branches test deckType against. The Element sort orders by this string in reverse
    /// alphabetical order.
    /// </summary>
    public string element;
    /// <summary>
    /// Free text shown to the player. It can carry rich-text markup such as the &lt;b&gt; tags in
    /// Plasma Freeze, which appear as literal tags wherever rich text is not enabled.
    /// </summary>
    public string description;
    /// <summary>
    /// Full card image loaded from "Sprites/Card Images". Like cardIcon, it is null if the path
    /// does not resolve.
    /// </summary>
    public Sprite cardArt;
    /// <summary>
    /// Sort key selector read only by CompareTo. The recognised values are "Damage", "Index",
    /// "Fuel", "Alpha" and "Element", matched exactly and case-sensitively. Any other value,
    /// including null, makes every comparison return 0. CardIndex never sets it, so it keeps
    /// whatever value the caller or the Inspector gave it.
    /// </summary>
    public string mode;

    /// <summary>
    /// Snapshot of Data.data.deckType taken at the start of each CardIndex call. Only "Control" and
    /// "Aggro" are tested. Any other value, such as "Midrange", an empty string or null, takes the
    /// third, fallback fuel value.
    /// </summary>
    public string deckType;
    /// <summary>
    /// The three labels hold cost text for each deck type. For every code from 1 to 46 and for 999,
    /// aggroText equals the fuelCost an Aggro deck would get, midrangeText the fallback value and
    /// controlText the Control value. For example, Frost Pike costs 8 for Aggro, 6 otherwise and 4
    /// for Control, and its labels are "8", "6" and "4".
    /// </summary>
    public string aggroText;
    /// <summary>
    /// This label matches the fallback branch, so it is also the cost shown for any deck type other
    /// than Control or Aggro.
    /// </summary>
    public string midrangeText;
    public string controlText;


    /// <summary>
    /// Stores the code first, then builds the card through CardIndex. CardIndex may overwrite
    /// cardIndex: the reserve codes turn into 1 to 3. For a code with no case, only deckType
    /// changes, so cardIndex keeps the raw argument and every other field keeps its default.
    /// </summary>
    public Card(int indexNum)
    {
        cardIndex = indexNum;
        CardIndex(cardIndex);
    }



    /// <summary>
    /// Returns a negative, zero or positive number when this card sorts before, level with, or
    /// after other, using the key chosen by this card's mode. Only this card's mode is read. A sort
    /// therefore gives a consistent order only when every card in the collection carries the same
    /// mode.
    /// </summary>
    public int CompareTo(Card other)
    {
        // A null other compares as equal rather than first or last, so nulls in a sorted list end
        // up in no defined position relative to the cards.
        if(other == null)
        {
            return 0;
        }
        // Sorts by damage in ascending order. For example, Xplosion (140) against Backstab (70)
        // gives 140 - 70 = 70, a positive result, so Backstab is placed first.
        if(mode == "Damage")
        {
            if (damage == other.damage)
            {
                // In this branch the damage difference is zero, so the first term is 0 * -1 = 0
                // and the result reduces to cardIndex - other.cardIndex. Cards with equal damage
                // fall back to ascending index. Fade Slash (120, index 3) against Gigaton Punch
                // (120, index 8) gives 0 + (3 - 8) = -5, so Fade Slash comes first. Auto: Cannon
                // (0, -1) against Advance (0, 4) gives -5, so Auto cards lead the zero-damage
                // group.
                return ((damage - other.damage) * -1) + (cardIndex - other.cardIndex);
            }
            else
                return damage - other.damage;
        }
        // Sorts by ascending cardIndex, so the negative Auto codes come before every regular card.
        if(mode == "Index")
        {
             // For example, Auto: Flux (-5) against Shock Cannon (1) gives -6. A reserve card
             // against the regular card that shares its number gives 0, so their relative order is
             // left to the sort algorithm.
             return cardIndex - other.cardIndex;
        }
        // Sorts by ascending fuelCost with no tie-break. List<T>.Sort is not stable, so cards with
        // equal cost can end up in any order.
        if(mode == "Fuel")
        {
             // For example, under an Aggro deck, Backstab (1) against Flame Dash (2) gives -1, so
             // Backstab comes first.
             return fuelCost - other.fuelCost;

        }
        // string.Compare(string, string) compares by the current culture, so the order of names
        // that differ only in punctuation or case can change with locale. A null cardName sorts
        // before any non-null name.
        if(mode == "Alpha")
        {
             return string.Compare(cardName, other.cardName);
        }
        // Reverses the alphabetical order of element: Midrange cards come first, then Control,
        // then Aggro. Only the sign of string.Compare matters, so multiplying by -1 flips it.
        // Gigaton Punch ("Aggro") against Frost Pike ("Control") gives a negative compare that
        // becomes positive, placing Gigaton Punch after Frost Pike. Cards with the same element
        // return 0 and get no tie-break.
        if (mode == "Element")
        {
            return string.Compare(element, other.element) * -1;
        }

        // Reached for any mode not listed above, including null. Every pair then compares equal,
        // which leaves the list order up to the sort algorithm.
        return 0;
    }

    /// <summary>
    /// Fills this card's fields from a code and the current deck type. Nothing is cleared first:
    /// each case sets only the fields it names, so a field a case leaves out keeps its earlier
    /// value. Recognised codes are -111, -222 and -333 (reserve), -1 to -5 (Auto cards), every
    /// value from 1 to 46, and 999. Any other code falls to default, and the call then changes only
    /// deckType.
    /// </summary>
    public void CardIndex(int index)
    {
        // Copied before the switch because every fuel branch below reads it. Data.data is
        // dereferenced here, so it has to be set before any card is built.
        deckType = Data.data.deckType;

        //Automatically generates the card stats given an index
        switch (index)
        {
            //Reserve cards
            case -111:
                // Reserve codes store a small positive cardIndex instead of the code itself, and
                // their fuel cost is fixed rather than chosen by deck type.
                cardIndex = 1;
                cardName = "Reserve Cannon";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Reserve Cannon");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Reserve Cannon");
                fuelCost = 3;
                rank = "D";
                element = "Midrange";
                aggroText = "5";
                midrangeText = "5";
                controlText = "5";
                damage = 30;
                description = "Low power cannon fires a burst of energy in a straight line";
                break;
            case -222:
                cardIndex = 2;
                cardName = "Reserve Pike";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Reserve Pike");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Reserve Pike");
                fuelCost = 4;
                rank = "D";
                element = "Midrange";
                damage = 30;
                aggroText = "5";
                midrangeText = "5";
                controlText = "5";
                description = "Thrust a low powered pike 2 tiles forward horizontally";
                break;
            case -333:
                cardIndex = 3;
                cardName = "Reserve Sword";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Reserve Sword");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Reserve Sword");
                fuelCost = 3;
                rank = "D";
                element = "Midrange";
                damage = 30;
                aggroText = "5";
                midrangeText = "5";
                controlText = "5";
                description = "Swipe 1 panel forward with a low powered sword slash";
                break;

            // Auto cards keep their negative code as cardIndex, cost 4 fuel in every deck type and
            // have damage 0. The change they make to the auto attack is held only in the
            // description text, not in any field here.
            case -1:
                cardIndex = -1;
                cardName = "Auto: Cannon";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Auto Cannon");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Auto Cannon");
                fuelCost = 4;
                rank = "A";
                element = "Midrange";
                damage = 0;
                aggroText = "4";
                midrangeText = "4";
                controlText = "4";
                description = "Changes your Auto Attack into a cannon, and boosts damage by 10";
                break;
            case -2:
                cardIndex = -2;
                cardName = "Auto: Pike";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Auto Pike");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Auto Pike");
                fuelCost = 4;
                rank = "A";
                element = "Midrange";
                aggroText = "4";
                midrangeText = "4";
                controlText = "4";
                damage = 0;
                description = "Changes your Auto Attack into a pike, and boosts damage by 10";
                break;
            case -3:
                cardIndex = -3;
                cardName = "Auto: Sword";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Auto Sword");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Auto Sword");
                fuelCost = 4;
                rank = "A";
                element = "Midrange";
                aggroText = "4";
                midrangeText = "4";
                controlText = "4";
                damage = 0;
                description = "Changes your Auto Attack into a sword, and boosts damage by 10";
                break;

            case -4:
                cardIndex = -4;
                cardName = "Auto: Fireball";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Auto Fireball");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Auto Fireball");
                fuelCost = 4;
                rank = "A";
                element = "Midrange";
                aggroText = "4";
                midrangeText = "4";
                controlText = "4";
                damage = 0;
                description = "Changes your Auto Attack into a medium speed fireball, and boosts damage by 10";
                break;

            case -5:
                cardIndex = -5;
                cardName = "Auto: Flux";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Auto Flux");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Auto Flux");
                fuelCost = 4;
                rank = "A";
                element = "Midrange";
                aggroText = "4";
                midrangeText = "4";
                controlText = "4";
                damage = 0;
                // Flux is the only Auto card whose description mentions a longer cast time. No
                // field in this class records that difference.
                description = "Changes your Auto Attack into a slow speed crescent that bounces off the back tile once. Cast time is doubled.";
                break;

            // From here on, each case picks fuelCost in a fixed order: Control first, then Aggro,
            // then a fallback for any other deck type. The three labels repeat those numbers. For
            // Shock Cannon, an Aggro deck pays 6 and any other deck pays 5.
            case 1:
                cardIndex = 1;
                cardName = "Shock Cannon";
                // The sprite paths use "Burst Cannon" while the name is "Shock Cannon". Renaming
                // the display name therefore does not require renaming the asset, but the paths
                // must match the files exactly.
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Burst Cannon");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Burst Cannon");
                if (deckType == "Control")
                    fuelCost = 5;
                else if (deckType == "Aggro")
                    fuelCost = 6;
                else
                    fuelCost = 5;
                rank = "D";
                element = "Midrange";
                aggroText = "6";
                midrangeText = "5";
                controlText = "5";
                damage = 70;
                description = "Fires a burst of energy in a straight line that stuns on contact";
                break;
            case 2:
                cardIndex = 2;
                cardName = "Frost Pike";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Frost Pike");
                // The icon path ("Charge Pike") differs from the art path ("Frost Pike"). Each
                // sprite is looked up on its own, so either can resolve to null independently.
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Charge Pike");
                rank = "D";
                if (deckType == "Control")
                    fuelCost = 4;
                else if (deckType == "Aggro")
                    fuelCost = 8;
                else
                    fuelCost = 6;
                // Frost Pike is a Control card, and the Control deck pays least for it: 4 against
                // 8 for Aggro and 6 otherwise. The same holds for every other Control card with a
                // code from 1 to 46 or 999. Likewise, an Aggro deck pays least for each Aggro card
                // in that range.
                element = "Control";
                damage = 100;
                aggroText = "8";
                midrangeText = "6";
                controlText = "4";
                description = "Thrust a large pike 2 tiles forward horizontally";
                break;
            case 3:
                cardIndex = 3;
                cardName = "Fade Slash";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Fade Slash");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Fade Slash");
                fuelCost = 3;
                rank = "D";
                // For Fade Slash, an Aggro deck pays 4 and Control or any other deck pays 6.
                if (deckType == "Control")
                    fuelCost = 6;
                else if (deckType == "Aggro")
                    fuelCost = 4;
                else
                    fuelCost = 6;
                element = "Aggro";
                damage = 120;
                aggroText = "4";
                midrangeText = "6";
                controlText = "6";
                description = "Move forward two tiles and slash the column in front";
                break;
            case 4:
                cardIndex = 4;
                cardName = "Advance";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Advance");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Advance");
                if (deckType == "Control")
                    fuelCost = 2;
                else if (deckType == "Aggro")
                    fuelCost = 5;
                else
                    fuelCost = 3;
                rank = "C";
                element = "Control";
                // Advance deals no direct damage. Its description names a board effect that this
                // class only stores as text.
                damage = 0;
                description = "Steal your opponent's column and charge forward!";
                aggroText = "5";
                midrangeText = "3";
                controlText = "2";
                break;
            case 5:
                cardIndex = 5;
                cardName = "Focus Time";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Focus Time");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Focus Time");
                if (deckType == "Control")
                    fuelCost = 2;
                else if (deckType == "Aggro")
                    fuelCost = 5;
                else
                    fuelCost = 3;
                rank = "B";
                element = "Control";
                aggroText = "5";
                midrangeText = "3";
                controlText = "2";
                damage = 0;
                description = "Slow your opponent down for a chance to strike!";
                break;
            case 6:
                cardIndex = 6;
                cardName = "Plasma Freeze";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Plasma Freeze");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Plasma Freeze");
                if (deckType == "Control")
                    fuelCost = 1;
                else if (deckType == "Aggro")
                    fuelCost = 4;
                else
                    fuelCost = 3;
                rank = "C";
                element = "Control";
                damage = 50;
                // This is the only description here with markup. The <b> tags rely on the text
                // component having rich text enabled.
                description = "Slow moving shards from above and below that <b>Ices</b> the impacted target";
                aggroText = "4";
                midrangeText = "3";
                controlText = "1";
                break;
            case 7:
                cardIndex = 7;
                cardName = "Backstab";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Backstab");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Backstab");
                if (deckType == "Control")
                    fuelCost = 4;
                else if (deckType == "Aggro")
                    fuelCost = 1;
                else
                    fuelCost = 2;
                rank = "C";
                element = "Aggro";
                damage = 70;
                description = "Blades pierce the back row, knocking the opponent forward";
                aggroText = "1";
                midrangeText = "2";
                controlText = "4";
                break;
            case 8:
                cardIndex = 8;
                cardName = "Gigaton Punch";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Gigaton Punch");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Gigaton Punch");
                if (deckType == "Control")
                    fuelCost = 4;
                else if (deckType == "Aggro")
                    fuelCost = 1;
                else
                    fuelCost = 3;
                rank = "B";
                element = "Aggro";
                damage = 120;
                description = "Giant punch that knocks opponent all the way back!";
                aggroText = "1";
                midrangeText = "3";
                controlText = "4";
                break;
            case 9:
                cardIndex = 9;
                cardName = "Flame Dash";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Flame Dash");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Flame Dash");
                if (deckType == "Control")
                    fuelCost = 5;
                else if (deckType == "Aggro")
                    fuelCost = 2;
                else
                    fuelCost = 3;
                rank = "C";
                element = "Aggro";
                damage = 30;
                description = "Dash 3 tiles away and burn the spaces behind you!";
                aggroText = "2";
                midrangeText = "3";
                controlText = "5";
                break;
            case 10:
                cardIndex = 10;
                cardName = "Upper Swipe";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Upper Swipe");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Upper Swipe");
                if (deckType == "Control")
                    fuelCost = 5;
                else if (deckType == "Aggro")
                    fuelCost = 2;
                else
                    fuelCost = 3;
                rank = "C";
                element = "Aggro";
                damage = 100;
                description = "Slash diagonally upwards starting from the tile below you";
                aggroText = "2";
                midrangeText = "3";
                controlText = "5";
                break;
            case 11:
                cardIndex = 11;
                cardName = "Emergency Repair";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Emergency Repair");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Emergency Repair");
                if (deckType == "Control")
                    fuelCost = 7;
                else if (deckType == "Aggro")
                    fuelCost = 10;
                else
                    fuelCost = 8;
                rank = "A";
                element = "Control";
                damage = 0;
                // The 150 HP heal appears only in the description. damage stays 0, so this card
                // sorts with the zero-damage group under the Damage sort.
                description = "Recover 150 HP!";
                aggroText = "10";
                midrangeText = "8";
                controlText = "7";
                break;
            case 12:
                cardIndex = 12;
                cardName = "Frost Wave";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Frost Wave");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Frost Wave");
                if (deckType == "Control")
                   fuelCost = 2;
                else if (deckType == "Aggro")
                    fuelCost = 5;
                else
                    fuelCost = 3;
                rank = "B";
                element = "Control";
                damage = 50;
                description = "Forward line that Ices on contact!";
                aggroText = "5";
                midrangeText = "3";
                controlText = "2";
                break;
            case 13:
                cardIndex = 13;
                // The "[EX]" prefix is part of cardName, so the Alpha sort compares the bracket
                // text too.
                cardName = "[EX] Icicle Tower";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Icicle Tower");
                // The icon path uses "Ice Tower" while the art and name use "Icicle Tower".
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Ice Tower");
                if (deckType == "Control")
                    fuelCost = 5;
                else if (deckType == "Aggro")
                    fuelCost = 11;
                else
                    fuelCost = 7;
                rank = "A";
                element = "Control";
                damage = 200;
                description = "Plus shaped ice attack centered three tiles away! Ices on contact";
                aggroText = "11";
                midrangeText = "7";
                controlText = "5";
                break;
            case 14:
                cardIndex = 14;
                cardName = "[EX] Flamewreath";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Flamewreath");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Flamewreath");
                if (deckType == "Control")
                    fuelCost = 12;
                else if (deckType == "Aggro")
                    fuelCost = 6;
                else
                    fuelCost = 9;
                rank = "A";
                element = "Aggro";
                damage = 200;
                description = "Flames that cause Burn engulf the perimeter of the stage";
                aggroText = "6";
                midrangeText = "9";
                controlText = "12";
                break;
            case 15:
                cardIndex = 15;
                cardName = "Magnet Pull";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Magnet Pull");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Magnet Pull");
                if (deckType == "Control")
                    fuelCost = 6;
                else if (deckType == "Aggro")
                    fuelCost = 2;
                else
                    fuelCost = 4;
                rank = "B";
                element = "Aggro";
                damage = 30;
                description = "Pull your opponent towards you from two tiles away! Stuns on contact";
                aggroText = "2";
                midrangeText = "4";
                controlText = "6";
                break;
            case 16:
                cardIndex = 16;
                cardName = "Sunder";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Sunder");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Sunder");
                // All three branches give 3, so Sunder costs the same for every deck type, and its
                // labels all read "3".
                if (deckType == "Control")
                    fuelCost = 3;
                else if (deckType == "Aggro")
                    fuelCost = 3;
                else
                    fuelCost = 3;
                rank = "C";
                element = "Midrange";
                damage = 0;
                description = "Steal one tile directly in front of you!";
                aggroText = "3";
                midrangeText = "3";
                controlText = "3";
                break;
            case 17:
                cardIndex = 17;
                cardName = "Safety Block";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Safety Block");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Safety Block");
                if (deckType == "Control")
                    fuelCost = 1;
                else if (deckType == "Aggro")
                    fuelCost = 5;
                else
                    fuelCost = 3;
                rank = "B";
                element = "Control";
                damage = 0;
                description = "Place a neutral block with 200HP in front of you";
                aggroText = "5";
                midrangeText = "3";
                controlText = "1";
                break;
            case 18:
                cardIndex = 18;
                cardName = "[EX] Lightning Crash";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Lightning Crash");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Lightning Crash");
                if (deckType == "Control")
                    fuelCost = 10;
                else if (deckType == "Aggro")
                    fuelCost = 5;
                else
                    fuelCost = 8;
                rank = "A";
                element = "Aggro";
                damage = 150;
                description = "Lightning strikes in a Y shape that stuns on contact!";
                aggroText = "5";
                midrangeText = "8";
                controlText = "10";
                break;
            case 19:
                cardIndex = 19;
                cardName = "Rush In";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Rush In");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Rush In");
                if (deckType == "Control")
                    fuelCost = 4;
                else if (deckType == "Aggro")
                    fuelCost = 1;
                else
                    fuelCost = 2;
                rank = "B";
                element = "Aggro";
                damage = 50;
                description = "Charge forward two tiles to knock your opponent back!";
                aggroText = "1";
                midrangeText = "2";
                controlText = "4";
                break;
            case 20:
                cardIndex = 20;
                cardName = "Shockwave";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Shockwave");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Shockwave");
                if (deckType == "Control")
                    fuelCost = 3;
                else if (deckType == "Aggro")
                    fuelCost = 7;
                else
                    fuelCost = 5;
                rank = "A";
                element = "Control";
                damage = 60;
                description = "Make a wide wave that knocks your opponent back two tiles";
                aggroText = "7";
                midrangeText = "5";
                controlText = "3";
                break;
            case 21:
                cardIndex = 21;
                cardName = "Shotgun";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Shotgun");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Shotgun");
                if (deckType == "Control")
                    fuelCost = 7;
                else if (deckType == "Aggro")
                    fuelCost = 4;
                else
                    fuelCost = 6;
                rank = "B";
                element = "Aggro";
                damage = 70;
                description = "Shotgun blast that knocks opponents back. Point blank does double damage!";
                aggroText = "4";
                midrangeText = "6";
                controlText = "7";
                break;
            case 22:
                cardIndex = 22;
                cardName = "Sucker Punch";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Sucker Punch");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Sucker Punch");
                if (deckType == "Control")
                    fuelCost = 5;
                else if (deckType == "Aggro")
                    fuelCost = 2;
                else
                    fuelCost = 4;
                rank = "B";
                element = "Aggro";
                damage = 40;
                description = "Swift punch from behind to bring opponent forward";
                aggroText = "2";
                midrangeText = "4";
                controlText = "5";
                break;
            case 23:
                cardIndex = 23;
                cardName = "Attrition";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Attrition");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Attrition");
                if (deckType == "Control")
                    fuelCost = 2;
                else if (deckType == "Aggro")
                    fuelCost = 6;
                else
                    fuelCost = 4;
                rank = "A";
                element = "Control";
                damage = 0;
                description = "Current turn will progress at half speed";
                aggroText = "6";
                midrangeText = "4";
                controlText = "2";
                break;
            case 24:
                cardIndex = 24;
                cardName = "Blitz";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Blitz");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Blitz");
                if (deckType == "Control")
                    fuelCost = 6;
                else if (deckType == "Aggro")
                    fuelCost = 2;
                else
                    fuelCost = 4;
                rank = "A";
                element = "Aggro";
                damage = 0;
                description = "Current turn will progress at double speed";
                aggroText = "2";
                midrangeText = "4";
                controlText = "6";
                break;
            case 25:
                cardIndex = 25;
                cardName = "Static Selector";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Static Selector");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Static Selector");
                if (deckType == "Control")
                    fuelCost = 3;
                else if (deckType == "Aggro")
                    fuelCost = 7;
                else
                    fuelCost = 5;
                rank = "A";
                element = "Control";
                damage = 30;
                description = "Static ball circles the field and stuns ANY player that makes contact";
                aggroText = "7";
                midrangeText = "5";
                controlText = "3";
                break;
            case 26:
                cardIndex = 26;
                cardName = "Plug In";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Plug In");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Plug In");
                if (deckType == "Control")
                    fuelCost = 3;
                else if (deckType == "Aggro")
                    fuelCost = 6;
                else
                    fuelCost = 4;
                rank = "B";
                element = "Control";
                damage = 50;
                description = "Heals same amount of damage given if target is afflicted with a status effect";
                aggroText = "6";
                midrangeText = "4";
                controlText = "3";
                break;
            case 27:
                cardIndex = 27;
                // The "[EX] Mod:" prefix marks the Mod cards (27 to 30). All of them have damage
                // 0, and their lasting effects are described only in text.
                cardName = "[EX] Mod: Energy Efficiency";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Energy Efficiency");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Energy Efficiency");
                if (deckType == "Control")
                    fuelCost = 2;
                else if (deckType == "Aggro")
                    fuelCost = 7;
                else
                    fuelCost = 3;
                rank = "A";
                element = "Control";
                damage = 0;
                // The discount described here is not applied anywhere in this class. fuelCost on
                // every other card stays at the value its own case sets.
                description = "All cards in your Disk Drive cost 1 less Fuel";
                aggroText = "7";
                midrangeText = "3";
                controlText = "2";
                break;
            case 28:
                cardIndex = 28;
                cardName = "[EX] Mod: Regenerator";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Regenerator");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Regenerator");
                if (deckType == "Control")
                    fuelCost = 5;
                else if (deckType == "Aggro")
                    fuelCost = 11;
                else
                    fuelCost = 7;
                rank = "A";
                element = "Control";
                damage = 0;
                description = "Constant health regeneration over time";
                aggroText = "11";
                midrangeText = "7";
                controlText = "5";
                break;
            case 29:
                cardIndex = 29;
                cardName = "[EX] Mod: Super Armor";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Super Armor");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Super Armor");
                if (deckType == "Control")
                    fuelCost = 9;
                else if (deckType == "Aggro")
                    fuelCost = 5;
                else
                    fuelCost = 7;
                rank = "B";
                element = "Aggro";
                damage = 0;
                description = "Normal hits do not cause hitstun when attacking";
                aggroText = "5";
                midrangeText = "7";
                controlText = "9";
                break;
            case 30:
                cardIndex = 30;
                cardName = "[EX] Mod: Technician";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Technician");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Technician");
                if (deckType == "Control")
                    fuelCost = 10;
                else if (deckType == "Aggro")
                    fuelCost = 6;
                else
                    fuelCost = 8;
                rank = "B";
                element = "Aggro";
                damage = 0;
                // The +30 bonus for attacks of 50 and under is not applied to the damage fields
                // here. Cards such as Plasma Freeze keep their base value of 50.
                description = "Attacks with 50 damage and under gain +30 damage";
                aggroText = "6";
                midrangeText = "8";
                controlText = "10";
                break;
            case 31:
                cardIndex = 31;
                cardName = "Glitch Beam";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Glitch Beam");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Glitch Beam");
                // All branches give 6, so Glitch Beam's cost does not depend on deck type.
                if (deckType == "Control")
                    fuelCost = 6;
                else if (deckType == "Aggro")
                    fuelCost = 6;
                else
                    fuelCost = 6;
                rank = "B";
                element = "Midrange";
                damage = 50;
                description = "Charged up beam that fires forward and removes all Mods on target opponent";
                aggroText = "6";
                midrangeText = "6";
                controlText = "6";
                break;
            case 32:
                cardIndex = 32;
                cardName = "Lava Axe";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Lava Axe");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Lava Axe");
                if (deckType == "Control")
                    fuelCost = 7;
                else if (deckType == "Aggro")
                    fuelCost = 4;
                else
                    fuelCost = 6;
                rank = "C";
                element = "Aggro";
                damage = 90;
                description = "Axe that explodes and burns when thrown, but stays on board if throw misses";
                aggroText = "4";
                midrangeText = "6";
                controlText = "7";
                break;
            case 33:
                cardIndex = 33;
                cardName = "Icy Wind";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Icy Wind");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Icy Wind");
                if (deckType == "Control")
                    fuelCost = 4;
                else if (deckType == "Aggro")
                    fuelCost = 8;
                else
                    fuelCost = 6;
                rank = "C";
                element = "Control";
                damage = 40;
                description = "Forward wind that Focuses player on contact";
                aggroText = "8";
                midrangeText = "6";
                controlText = "4";
                break;
            case 34:
                cardIndex = 34;
                cardName = "Xplosion";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Xplosion");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Xplosion");
                if (deckType == "Control")
                    fuelCost = 9;
                else if (deckType == "Aggro")
                    fuelCost = 6;
                else
                    fuelCost = 8;
                rank = "C";
                element = "Aggro";
                damage = 140;
                description = "Explosions that alternate inner and outer rows across the board and cracks tiles beneath it";
                aggroText = "6";
                midrangeText = "8";
                controlText = "9";
                break;
            case 35:
                cardIndex = 35;
                cardName = "Grenade";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Grenade");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Grenade");
                if (deckType == "Control")
                    fuelCost = 5;
                else if (deckType == "Aggro")
                    fuelCost = 2;
                else
                    fuelCost = 4;
                rank = "C";
                element = "Aggro";
                damage = 90;
                description = "Lob a grenade that detonates in a plus shape if it lands on a tile";
                aggroText = "2";
                midrangeText = "4";
                controlText = "5";
                break;
            case 36:
                cardIndex = 36;
                cardName = "Electro Bomb";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Electro Bomb");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Electro Bomb");
                if (deckType == "Control")
                    fuelCost = 2;
                else if (deckType == "Aggro")
                    fuelCost = 6;
                else
                    fuelCost = 5;
                rank = "C";
                element = "Control";
                damage = 40;
                description = "Lob a grenade that detonates in an X shape and stuns if it lands on a tile";
                aggroText = "6";
                midrangeText = "5";
                controlText = "2";
                break;
            case 37:
                cardIndex = 37;
                cardName = "Data Phish";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Data Phish");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Data Phish");
                if (deckType == "Control")
                    fuelCost = 5;
                else if (deckType == "Aggro")
                    fuelCost = 8;
                else
                    fuelCost = 6;
                rank = "C";
                element = "Control";
                damage = 60;
                description = "Upward swipe that copies opponent's next card if hit";
                aggroText = "8";
                midrangeText = "6";
                controlText = "5";
                break;
            case 38:
                cardIndex = 38;
                cardName = "Reflect";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Reflect");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Reflect");
                if (deckType == "Control")
                    fuelCost = 2;
                else if (deckType == "Aggro")
                    fuelCost = 7;
                else
                    fuelCost = 5;
                rank = "B";
                element = "Control";
                damage = 130;
                description = "Short barrier that blocks various hits and fires a strong beam if impacted";
                aggroText = "7";
                midrangeText = "5";
                controlText = "2";
                break;
            case 39:
                cardIndex = 39;
                cardName = "Deflect";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Deflect");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Deflect");
                if (deckType == "Control")
                    fuelCost = 2;
                else if (deckType == "Aggro")
                    fuelCost = 7;
                else
                    fuelCost = 5;
                rank = "B";
                element = "Control";
                damage = 90;
                description = "Short barrier that blocks various hits and fires two beams above and below if impacted";
                aggroText = "7";
                midrangeText = "5";
                controlText = "2";
                break;
            case 40:
                cardIndex = 40;
                cardName = "Misfire";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Misfire");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Misfire");
                // Misfire costs 2 in every branch, so its labels all read "2".
                if (deckType == "Control")
                    fuelCost = 2;
                else if (deckType == "Aggro")
                    fuelCost = 2;
                else
                    fuelCost = 2;
                rank = "A";
                element = "Midrange";
                damage = 0;
                description = "Force your opponent to use their next card!";
                aggroText = "2";
                midrangeText = "2";
                controlText = "2";
                break;
            case 41:
                cardIndex = 41;
                cardName = "Auto Stopper";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Auto Stopper");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Auto Stopper");
                if (deckType == "Control")
                    fuelCost = 6;
                else if (deckType == "Aggro")
                    fuelCost = 8;
                else
                    fuelCost = 7;
                rank = "A";
                element = "Control";
                damage = 50;
                description = "Plus shaped grenade that resets opponent's auto attack to a lv.1 Auto Cannon";
                aggroText = "8";
                midrangeText = "7";
                controlText = "6";
                break;
            case 42:
                cardIndex = 42;
                cardName = "Glitch Bomb";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Glitch Bomb");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Glitch Bomb");
                if (deckType == "Control")
                    fuelCost = 5;
                else if (deckType == "Aggro")
                    fuelCost = 8;
                else
                    fuelCost = 7;
                rank = "A";
                element = "Control";
                damage = 60;
                description = "X shaped bomb that uninstalls all mods when hit";
                aggroText = "8";
                midrangeText = "7";
                controlText = "5";
                break;
            case 43:
                cardIndex = 43;
                cardName = "Tile Burst";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Tile Burst");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Tile Burst");
                if (deckType == "Control")
                    fuelCost = 6;
                else if (deckType == "Aggro")
                    fuelCost = 10;
                else
                    fuelCost = 7;
                rank = "A";
                element = "Control";
                damage = 70;
                description = "Invincible attack on the row in front of you. Advances the board if you possess less tiles and damage your opponent";
                aggroText = "10";
                midrangeText = "7";
                controlText = "6";
                break;
            case 44:
                cardIndex = 44;
                cardName = "Earthbreaker";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Earthbreaker");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Earthbreaker");
                if (deckType == "Control")
                    fuelCost = 9;
                else if (deckType == "Aggro")
                    fuelCost = 4;
                else
                    fuelCost = 7;
                rank = "A";
                element = "Aggro";
                damage = 70;
                description = "Hammer that cracks floor in a straight line. Deals double damage on direct impact.";
                aggroText = "4";
                midrangeText = "7";
                controlText = "9";
                break;
            case 45:
                cardIndex = 45;
                cardName = "Excavate";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Excavate");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Excavate");
                if (deckType == "Control")
                    fuelCost = 7;
                else if (deckType == "Aggro")
                    fuelCost = 3;
                else
                    fuelCost = 6;
                // This case sets no rank. A fresh Excavate card has a null rank, and a reused
                // object keeps the previous card's rank.
                element = "Aggro";
                damage = 80;
                description = "Break and throw the tile in front of you in a forward line";
                aggroText = "3";
                midrangeText = "6";
                controlText = "7";
                break;
            case 46:
                cardIndex = 46;
                cardName = "Reclaim";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/Reclaim");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/Reclaim");
                if (deckType == "Control")
                    fuelCost = 13;
                else if (deckType == "Aggro")
                    fuelCost = 15;
                else
                    fuelCost = 14;
                // Reclaim is the only card given rank S and has the highest fuel costs here: 13
                // for Control, 15 for Aggro and 14 otherwise.
                rank = "S";
                element = "Control";
                damage = 80;
                description = "Invincible burst that returns your original tiles and knocks opponent all the way back";
                aggroText = "15";
                midrangeText = "14";
                controlText = "13";
                break;
            // Code 999 lies outside the 1 to 46 run, loads the generic "EX" sprites and, like
            // Excavate, sets no rank. Its cardIndex of 999 places it last under the Index sort.
            case 999:
                cardIndex = 999;
                cardName = "Fuel Siphon";
                cardArt = Resources.Load<Sprite>("Sprites/Card Images/EX");
                cardIcon = Resources.Load<Sprite>("Sprites/Card Icons/EX");
                if (deckType == "Control")
                    fuelCost = 7;
                else if (deckType == "Aggro")
                    fuelCost = 12;
                else
                    fuelCost = 10;
                element = "Control";
                damage = 30;
                description = "Create 4 explosive siphon pumps that steal 3 Fuel from your opponent when stepped on";
                aggroText = "12";
                midrangeText = "10";
                controlText = "7";
                break;
                
            
            // Unknown codes change nothing beyond deckType. A card built through the constructor
            // with such a code keeps the raw code as cardIndex, null strings and sprites, and zero
            // fuelCost and damage.
            default:
                break;
        }
    }
}
