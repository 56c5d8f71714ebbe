/*
 * Lookup tables for skill IDs 1 to 50: title, description, cooldown text and integer price, each
 * from a plain switch on the ID. ShopSkills passes the first three to its specs line. The four
 * methods are keyed by the same IDs, so a new skill needs a case in each of them. Without one, the
 * text methods return an empty string and the price method returns 100.
 */
using UnityEngine;

public class ShopStats : MonoBehaviour
{
    /// <summary>
    /// An ID maps to a name with a level suffix. Kick, Punch and Sword take IDs 1-4, 5-8 and 9-12
    /// in order, but later families are not contiguous: Katana is 32, 33 and 37, and Heavy Punch is
    /// 22 and 48. So an ID can't be worked out from a family and level. For example, 27 gives
    /// "Combo Lv.2".
    /// </summary>
    public string GetSkillTitle (int i)
    {
        switch (i)
        {
            case 1 : return "Kick Lv.1";
            case 2 : return "Kick Lv.2";
            case 3 : return "Kick Lv.3";
            case 4 : return "Kick Lv.4";
            case 5 : return "Punch Lv.1";
            case 6 : return "Punch Lv.2";
            case 7 : return "Punch Lv.3";
            case 8 : return "Punch Lv.4";
            case 9 : return "Sword Lv.1";
            case 10: return "Sword Lv.2";
            case 11: return "Sword Lv.3";
            case 12: return "Sword Lv.4";
            case 13: return "Fire Weapon Lv.1";
            case 14: return "Fire Weapon Lv.2";
            case 15: return "Fire Weapon Lv.3";
            case 16: return "Ranged Weapon Lv.1";
            case 17: return "Cure Lv.1";
            case 18: return "Cure Lv.2";
            case 19: return "Cure Lv.3";
            case 20: return "Lightning Lv.1";
            case 21: return "Lightning Lv.2";
            case 22: return "Heavy Punch Lv.1";
            case 23: return "Fire Lv.1";
            case 24: return "Lava Lv.1";
            case 25: return "Water Lv.1";
            case 26: return "Combo Lv.1";
            case 27: return "Combo Lv.2";
            case 28: return "Combo Lv.3";
            case 29: return "Time Forward Lv.1";
            case 30: return "Stronger Lv.1";
            case 31: return "Resist Lv.1";
            case 32: return "Katana Lv.1";
            case 33: return "Katana Lv.2";
            case 34: return "Ball Lv.1";
            case 35: return "Ball Lv.2";
            case 36: return "Street Weapon Lv.1";
            case 37: return "Katana Lv.3";
            case 38: return "Street Weapon Lv.2";
            case 39: return "Scythe Lv.1";
            case 40: return "Bodybuilder Lv.1";
            case 41: return "Owned Lv.1";
            case 42: return "Chainsaw Lv.1";
            case 43: return "Leonidas Lv.1";
            case 44: return "Wizard Lv.1";
            case 45: return "Kame Lv.1";
            case 46: return "Ninja Lv.1";
            case 47: return "Thor Lv.1";
            case 48: return "Heavy Punch Lv.2";
            case 49: return "Lightsaber Lv.1";
            case 50: return "Turret Lv.1";
            // IDs outside 1 to 50, including 0 (the empty-slot value in ShopSkills), give an empty
            // title.
            default : return string.Empty;
        }
    }
    /// <summary>
    /// Most entries are a "damage min-max" range. Cure IDs 17 to 19 give a heal amount, and 29 to
    /// 31 describe an effect, so the text can't be parsed for numbers in the same way. For example,
    /// 27 gives "damage 115-190".
    /// </summary>
    public string GetSkillDesc (int i)
    {
        switch (i)
        {
            case 1 : return "damage 16-30";
            case 2 : return "damage 36-60";
            case 3 : return "damage 80-120";
            case 4 : return "damage 150-225";
            case 5 : return "damage 20-33";
            case 6 : return "damage 40-60";
            case 7 : return "damage 84-127";
            case 8 : return "damage 153-235";
            case 9 : return "damage 28-40";
            case 10: return "damage 44-72";
            case 11: return "damage 88-140";
            case 12: return "damage 160-240";
            case 13: return "damage 30-46";
            case 14: return "damage 52-76";
            case 15: return "damage 90-135";
            case 16: return "damage 180-270";
            case 17: return "heal 75 points";
            case 18: return "heal 150 points";
            case 19: return "heal 250 points";
            case 20: return "damage 30-40";
            case 21: return "damage 90-135";
            case 22: return "damage 290-435";
            case 23: return "damage 56-96";
            case 24: return "damage 110-165";
            case 25: return "damage 300-600";
            case 26: return "damage 60-120";
            case 27: return "damage 115-190";
            case 28: return "damage 380-570";
            case 29: return "reset cooldowns";
            case 30: return "double damage for 4 times";
            case 31: return "%50 less damage for 3 times";
            case 32: return "damage 440-660";
            case 33: return "damage 550-825";
            case 34: return "damage 340-720";
            case 35: return "damage 590-885";
            case 36: return "damage 450-675";
            case 37: return "damage 600-900";
            case 38: return "damage 602-774";
            case 39: return "damage 52-98";
            case 40: return "damage 42-84";
            case 41: return "damage 70-112";
            case 42: return "damage 90-135";
            case 43: return "damage 112-448";
            case 44: return "damage 141-282";
            case 45: return "damage 200-350";
            case 46: return "damage 400-600";
            case 47: return "damage 468-598";
            case 48: return "damage 616-980";
            case 49: return "damage 732-1037";
            case 50: return "damage 810-1080";
            // An unknown ID gives an empty description, so the specs line shows only the colour
            // tags around nothing.
            default : return string.Empty;
        }
    }
    /// <summary>
    /// Each value is preformatted text with one decimal and a "sec" suffix, not a number. Cure IDs
    /// 17 to 19 and effect IDs 29 to 31 all give "cooldown 60.0sec". With the other two methods, ID
    /// 27 produces "Combo Lv.2", "damage 115-190", "cooldown 23.2sec".
    /// </summary>
    public string GetSkillCooldown (int i)
    {
        switch (i)
        {
            case 1 : return "cooldown 7.1sec";
            case 2 : return "cooldown 11.2sec";
            case 3 : return "cooldown 16.8sec";
            case 4 : return "cooldown 25.2sec";
            case 5 : return "cooldown 8.0sec";
            case 6 : return "cooldown 13.4sec";
            case 7 : return "cooldown 17.2sec";
            case 8 : return "cooldown 21.6sec";
            case 9 : return "cooldown 8.4sec";
            case 10: return "cooldown 11.6sec";
            case 11: return "cooldown 18.8sec";
            case 12: return "cooldown 25.2sec";
            case 13: return "cooldown 7.8sec";
            case 14: return "cooldown 10.4sec";
            case 15: return "cooldown 18.4sec";
            case 16: return "cooldown 26.8sec";
            case 17: return "cooldown 60.0sec";
            case 18: return "cooldown 60.0sec";
            case 19: return "cooldown 60.0sec";
            case 20: return "cooldown 10.2sec";
            case 21: return "cooldown 26.8sec";
            case 22: return "cooldown 33.2sec";
            case 23: return "cooldown 20.1sec";
            case 24: return "cooldown 26.8sec";
            case 25: return "cooldown 68.2sec";
            case 26: return "cooldown 36.0sec";
            case 27: return "cooldown 23.2sec";
            case 28: return "cooldown 33.2sec";
            case 29: return "cooldown 60.0sec";
            case 30: return "cooldown 60.0sec";
            case 31: return "cooldown 60.0sec";
            case 32: return "cooldown 33.0sec";
            case 33: return "cooldown 50.2sec";
            case 34: return "cooldown 34.6sec";
            case 35: return "cooldown 48.0sec";
            case 36: return "cooldown 35.0sec";
            case 37: return "cooldown 49.9sec";
            case 38: return "cooldown 42.8sec";
            case 39: return "cooldown 23.4sec";
            case 40: return "cooldown 28.2sec";
            case 41: return "cooldown 20.2sec";
            case 42: return "cooldown 23.4sec";
            case 43: return "cooldown 49.8sec";
            case 44: return "cooldown 31.8sec";
            case 45: return "cooldown 33.4sec";
            case 46: return "cooldown 55.0sec";
            case 47: return "cooldown 38.2sec";
            case 48: return "cooldown 55.0sec";
            case 49: return "cooldown 68.2sec";
            case 50: return "cooldown 71.8sec";
            // An unknown ID gives an empty cooldown string.
            default : return string.Empty;
        }
    }
    /// <summary>
    /// Unlike the text methods, this one has no case for IDs 1, 5, 9, 13, 20 and 39. Those IDs, and
    /// any ID outside 1 to 50, fall to the default, so GetSkillPrice(13) returns 100 while
    /// GetSkillPrice(14) returns 18.
    /// </summary>
    public int GetSkillPrice (int i)
    {
        switch (i)
        {
            case 2 : return 14;
            case 3 : return 29;
            case 4 : return 54;
            case 6 : return 14;
            case 7 : return 30;
            case 8 : return 55;
            case 10: return 17;
            case 11: return 33;
            case 12: return 57;
            case 14: return 18;
            case 15: return 32;
            case 16: return 64;
            case 17: return 25;
            case 18: return 50;
            case 19: return 75;
            case 21: return 32;
            case 22: return 104;
            case 23: return 22;
            case 24: return 39;
            case 25: return 129;
            case 26: return 26;
            case 27: return 44;
            case 28: return 136;
            case 29: return 75;
            case 30: return 75;
            case 31: return 75;
            case 32: return 157;
            case 33: return 196;
            case 34: return 151;
            case 35: return 211;
            case 36: return 161;
            case 37: return 214;
            case 38: return 197;
            case 40: return 18;
            case 41: return 26;
            case 42: return 32;
            case 43: return 80;
            case 44: return 60;
            case 45: return 79;
            case 46: return 143;
            case 47: return 152;
            case 48: return 228;
            case 49: return 253;
            case 50: return 270;
            // Any ID without a case costs 100, including 0 and negative numbers, rather than
            // failing.
            default : return 100;
        } 
    }
}
