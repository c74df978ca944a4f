/*
 * Describes one Hex: a selectable modifier with an index, a display name, an icon sprite, a cost
 * and description text. The constructor stores the index and passes it to HexIndex, which fills
 * every other field from a fixed table of fifteen entries. Only the data is set here; nothing in
 * this class applies the effect that a description names.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hex : MonoBehaviour {

    /// <summary>
    /// Selects the table entry; HexIndex writes back the same value for each case from 1 to 15.
    /// </summary>
    public int hexIndex;
    public string hexName;
    public Sprite hexIcon;
    public int hexCost;
    public string description;

    /// <summary>
    /// Filling the fields depends on HexIndex running after the index is stored, since HexIndex
    /// sets all the other fields.
    /// </summary>
    public Hex(int indexNum)
    {
        hexIndex = indexNum;
        HexIndex(hexIndex);
    }

    /// <summary>
    /// Maps an index from 1 to 15 to a fixed name, icon, cost and description. Any other value,
    /// such as 0 or 16, matches no case, so every field keeps its earlier value. For example, index
    /// 9 gives "Rage" at cost 3, and index 13 gives "Glacial" at cost 1.
    /// </summary>
    public void HexIndex(int index)
    {
        switch (index)
        {
            // Entries 1 and 3 cost 1 and pair a bonus with a penalty. Their "+" forms, 2 and 4,
            // cost 2 and keep only the bonus.
            case 1:
                hexIndex = 1;
                hexName = "Vitality";
                // Each icon is loaded from a Resources folder path ending in the hex name.
                // Resources.Load returns null when no sprite exists at that path, which leaves
                // hexIcon empty.
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Vitality");
                hexCost = 1;
                description = "Max health increased by 200 but starting Fuel per turn reduced by 3";
                break;
            case 2:
                hexIndex = 2;
                hexName = "Vitality+";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Vitality+");
                hexCost = 2;
                description = "Max health increased by 200";
                break;
            case 3:
                hexIndex = 3;
                hexName = "Performance";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Performance");
                hexCost = 1;
                description = "Max Fuel per turn increased by 3 but Max Health reduced by 200";
                break;
            case 4:
                hexIndex = 4;
                hexName = "Performance+";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Performance+");
                hexCost = 2;
                description = "Max Fuel per turn increased by 3";
                break;
            case 5:
                hexIndex = 5;
                hexName = "Hover";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Hover");
                hexCost = 2;
                description = "Walk over broken tiles!";
                break;
            case 6:
                hexIndex = 6;
                hexName = "Capacity";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Capacity");
                hexCost = 1;
                description = "Start the game with 7 cards unlocked in the Disk Drive";
                break;
            case 7:
                hexIndex = 7;
                hexName = "Sleight";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Sleight");
                hexCost = 1;
                description = "The Manage Button in the CMD Prompt can be used twice per turn";
                break;
            case 8:
                hexIndex = 8;
                hexName = "Conversion";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Conversion");
                hexCost = 1;
                description = "The Discard Button in the CMD Prompt grants an additional 2 Fuel";
                break;
            case 9:
                hexIndex = 9;
                hexName = "Rage";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Rage");
                // The costs in this table range from 1 to 3. Rage and Mastery are the only entries
                // at 3.
                hexCost = 3;
                description = "Damage taken grants 1.2x more EX Meter";
                break;
            case 10:
                hexIndex = 10;
                hexName = "Mastery";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Mastery");
                hexCost = 3;
                description = "Auto Attack starts every round at level 3";
                break;
            case 11:
                hexIndex = 11;
                hexName = "Burst";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Burst");
                hexCost = 1;
                description = "Your taunt becomes: [EX] Create a burst of energy that grants a small window of invincibility and removes your status effect";
                break;
            case 12:
                hexIndex = 12;
                hexName = "Tenacity";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Tenacity");
                hexCost = 1;
                description = "Next fatal hit will leave you with 1HP!";
                break;
            case 13:
                hexIndex = 13;
                hexName = "Glacial";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Glacial");
                hexCost = 1;
                description = "Cards that cause the Iced status cost 1 less";
                break;
            case 14:
                hexIndex = 14;
                hexName = "Ignition";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Ignition");
                hexCost = 1;
                description = "Cards that cause the Burn status cost 1 less";
                break;
            case 15:
                hexIndex = 15;
                hexName = "Dynamo";
                hexIcon = Resources.Load<Sprite>("Sprites/Card Icons/Hex Icons/Dynamo");
                hexCost = 1;
                description = "Cards that cause the Stun status cost 1 less";
                break;

        }
    }
}
