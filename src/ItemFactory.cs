/*
 * Builds a new game item from its exact display name. GetItem tests the argument against one
 * literal after another and, at the first match, constructs a new Armor, Weapon or Utility, fills
 * in its fields with constants, and returns it typed as Item. No field or state is shared between
 * calls and no call order is needed, so every call yields a fresh object the caller owns and may
 * change, for example by spending ammo. A name that matches no branch, including null, falls
 * through to a null result, so callers must check for null before using the item.
 */
using System;
using UnityEngine;

/// <summary>
/// Deriving from MonoBehaviour makes the factory a Unity component, but GetItem reads no fields of
/// the component and no scene state, so every instance returns identical items for the same name.
/// </summary>
public class ItemFactory : MonoBehaviour {
    /// <summary>
    /// Matching uses string ==, which is ordinal and case-sensitive with no trimming, so "rifle" or
    /// "Rifle " returns null. A null name compares unequal to every literal and also returns null
    /// without throwing. Every branch ends in return, so at most one item is built per call, and if
    /// a duplicate literal were ever added the earlier branch would win.
    /// </summary>
    public Item GetItem(String name) {
        //
        // Uncommon Items
        //

        // Fireproof Gear
        if (name == "Fireproof Gloves") {
            // Every armor branch sets the same fields: slot, description, type, name, credit value
            // and all four _armorValues channels. Here the channels total 0+0+1+2 = 3 protection
            // for 10 credits.
            Armor item = new Armor();
            item._slot = ItemSlot.Arms;
            // Descriptions are never left null: every branch in this method assigns either a
            // literal or String.Empty.
            item._description = String.Empty;
            item._type = ItemType.Nanofiber;
            // Copying the requested key into _name means passing item._name back to GetItem
            // rebuilds an item with the same settings. Debug Cannon is the one branch where this
            // does not hold, because its _name differs from its key.
            item._name = name;
            item._creditsValue = 10;
            item._armorValues.ballistic = 0;
            item._armorValues.chemical = 0;
            item._armorValues.nuclear = 1;
            item._armorValues.thermal = 2;

            return item;
        } else if (name == "Fireproof Vest") {
            // The vest moves one point from nuclear to ballistic compared with the gloves and
            // still totals 1+0+0+2 = 3, but costs 13. The three Fireproof pieces together cost
            // 10+13+11 = 34 credits.
            Armor item = new Armor();
            item._slot = ItemSlot.Body;
            item._description = String.Empty;
            item._type = ItemType.Nanofiber;
            item._name = name;
            item._creditsValue = 13;
            item._armorValues.ballistic = 1;
            item._armorValues.chemical = 0;
            item._armorValues.nuclear = 0;
            item._armorValues.thermal = 2;

            return item;
        } else if (name == "Fireproof Pants") {
            // The pants repeat the gloves' channel values exactly (0, 0, 1, 2) and differ only in
            // slot and price, 11 against 10.
            Armor item = new Armor();
            item._slot = ItemSlot.Legs;
            item._description = String.Empty;
            item._type = ItemType.Nanofiber;
            item._name = name;
            item._creditsValue = 11;
            item._armorValues.ballistic = 0;
            item._armorValues.chemical = 0;
            item._armorValues.nuclear = 1;
            item._armorValues.thermal = 2;


            return item;
        }
        // Deflector Gear
        else if (name == "Deflector Gloves") {
            // Deflector Gloves total 0+0+1+3 = 4 for 15 credits, one thermal point above Fireproof
            // Gloves.
            Armor item = new Armor();
            item._slot = ItemSlot.Arms;
            item._description = String.Empty;
            item._type = ItemType.Nanofiber;
            item._name = name;
            item._creditsValue = 15;
            item._armorValues.ballistic = 0;
            item._armorValues.chemical = 0;
            item._armorValues.nuclear = 1;
            item._armorValues.thermal = 3;

            return item;
        } else if (name == "Deflector Vest") {
            // The object-initializer form gives the same result as the field-by-field form above.
            // The nested _armorValues = {…} has no new, so the language sets members on the
            // existing _armorValues rather than assigning a new value. Totals 1+2+1+5 = 9 for 20
            // credits.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Nanofiber,
                _name = name,
                _creditsValue = 20,
                _armorValues = {ballistic = 1, chemical = 2, nuclear = 1, thermal = 5},
            };
            
            return item;
        } else if (name == "Deflector Pants") {
            // Totals 0+1+0+4 = 5 for 16 credits. The Deflector set costs 15+20+16 = 51 in all.
            Armor item = new Armor();
            item._slot = ItemSlot.Legs;
            item._description = String.Empty;
            item._type = ItemType.Nanofiber;
            item._name = name;
            item._creditsValue = 16;
            item._armorValues.ballistic = 0;
            item._armorValues.chemical = 1;
            item._armorValues.nuclear = 0;
            item._armorValues.thermal = 4;
            
            return item;
        }
        // Nanofiber Gear
        else if (name == "Nanofiber Gloves") {
            // The first armor branch with a description string. Totals 0+3+1+6 = 10 for 25
            // credits.
            Armor item = new Armor();
            item._slot = ItemSlot.Arms;
            item._description = "Simple gloves made of nanofiber material.  Comfy too!";
            item._type = ItemType.Nanofiber;
            item._name = name;
            item._creditsValue = 25;
            item._armorValues.ballistic = 0;
            item._armorValues.chemical = 3;
            item._armorValues.nuclear = 1;
            item._armorValues.thermal = 6;
            
            return item;
        } else if (name == "Nanofiber Vest") {
            // The literal "Nanofiber Vest" equals name here, because this branch is only reached
            // after the ordinal comparison matched that exact string. Totals 1+3+3+7 = 14 for 35
            // credits.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = "A vest made of nanofiber material.  It even has pockets.",
                _type = ItemType.Nanofiber,
                _name = "Nanofiber Vest",
                _creditsValue = 35,
                _armorValues = {ballistic = 1, chemical = 3, nuclear = 3, thermal = 7},
            };
            
            return item;
        } else if (name == "Nanofiber Pants") {
            // Totals 3+3+2+5 = 13 for 26 credits. The Nanofiber set costs 25+35+26 = 86.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = "Simple pants made of nanofiber material.  Blue of course.",
                _type = ItemType.Nanofiber,
                _name = name,
                _creditsValue = 26,
                _armorValues = {ballistic = 3, chemical = 3, nuclear = 2, thermal = 5},
            };
            
            return item;
        }

        //
        // Rare Items
        //

        // Hyperion Gear
        else if (name == "Hyperion Gloves") {
            // The Uncommon, Rare, Epic and Legendary headings exist only as comments. No rarity
            // field is assigned, and Hyperion keeps ItemType.Nanofiber like the earlier sets.
            // Totals 2+5+3+9 = 19 for 45 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Arms,
                _description = String.Empty,
                _type = ItemType.Nanofiber,
                _name = name,
                _creditsValue = 45,
                _armorValues = { ballistic = 2, chemical = 5, nuclear = 3, thermal = 9 },
            };
            
            return item;
        } else if (name == "Hyperion Vest") {
            // Totals 4+6+4+15 = 29 for 60 credits. Its thermal 15 is the highest thermal value of
            // any Nanofiber-typed piece.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Nanofiber,
                _name = name,
                _creditsValue = 60,
                _armorValues = { ballistic = 4, chemical = 6, nuclear = 4, thermal = 15 },
            };
            
            return item;
        } else if (name == "Hyperion Pants") {
            // Totals 4+3+3+10 = 20 for 50 credits. The Hyperion set costs 45+60+50 = 155.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Nanofiber,
                _name = name,
                _creditsValue = 50,
                _armorValues = { ballistic = 4, chemical = 3, nuclear = 3, thermal = 10 },
            };
            
            return item;
        }
        // Power Armor - Exoskeleton series
        else if (name == "Power Harness") {
            // The Exoskeleton pieces use "Harness" for the Arms slot, "Suit" for Body and "Boots"
            // for Legs; the slot comes only from _slot. In every Exoskeleton piece ballistic is
            // the largest channel. Here the total is 2+1+0+1 = 4 for 15 credits.
            Armor item = new Armor();
            item._slot = ItemSlot.Arms;
            item._description = String.Empty;
            item._type = ItemType.Exoskeleton;
            item._name = name;
            item._creditsValue = 15;
            item._armorValues.ballistic = 2;
            item._armorValues.chemical = 1;
            item._armorValues.nuclear = 0;
            item._armorValues.thermal = 1;

            return item;
        } else if (name == "Power Suit") {
            // Totals 5+2+1+0 = 8 for 23 credits.
            Armor item = new Armor();
            item._slot = ItemSlot.Body;
            item._description = String.Empty;
            item._type = ItemType.Exoskeleton;
            item._name = name;
            item._creditsValue = 23;
            item._armorValues.ballistic = 5;
            item._armorValues.chemical = 2;
            item._armorValues.nuclear = 1;
            item._armorValues.thermal = 0;

            return item;
        } else if (name == "Power Boots") {
            // Totals 3+2+1+1 = 7 for 18 credits. The Power set costs 15+23+18 = 56.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Exoskeleton,
                _name = name,
                _creditsValue = 18,
                _armorValues = {ballistic = 3, chemical = 2, nuclear = 1, thermal = 1},
            };
            
            return item;
        } else if (name == "Blast Harness") {
            // Totals 4+3+0+1 = 8 for 23 credits, twice the Power Harness for 8 more credits.
            Armor item = new Armor();
            item._slot = ItemSlot.Arms;
            item._description = String.Empty;
            item._type = ItemType.Exoskeleton;
            item._name = name;
            item._creditsValue = 23;
            item._armorValues.ballistic = 4;
            item._armorValues.chemical = 3;
            item._armorValues.nuclear = 0;
            item._armorValues.thermal = 1;
            
            return item;
        } else if (name == "Blast Suit") {
            // Totals 7+4+2+1 = 14 for 30 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Exoskeleton,
                _name = name,
                _creditsValue = 30,
                _armorValues = {ballistic = 7, chemical = 4, nuclear = 2, thermal = 1},
            };
            
            return item;
        } else if (name == "Blast Boots") {
            // Totals 6+4+1+1 = 12 for 25 credits. The Blast set costs 23+30+25 = 78.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Exoskeleton,
                _name = name,
                _creditsValue = 25,
                _armorValues = {ballistic = 6, chemical = 4, nuclear = 1, thermal = 1},
            };
            
            return item;
        } else if (name == "Regenerative Harness") {
            // Totals 7+5+2+2 = 16 for 35 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Arms,
                _description = String.Empty,
                _type = ItemType.Exoskeleton,
                _name = name,
                _creditsValue = 35,
                _armorValues = {ballistic = 7, chemical = 5, nuclear = 2, thermal = 2},
            };
            
            return item;
        } else if (name == "Regenerative Suit") {
            // Totals 13+8+2+1 = 24 for 45 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Exoskeleton,
                _name = name,
                _creditsValue = 45,
                _armorValues = {ballistic = 13, chemical = 8, nuclear = 2, thermal = 1},
            };
            
            return item;
        } else if (name == "Regenerative Boots") {
            // Totals 10+9+2+3 = 24 for 38 credits, the same total as the Regenerative Suit at a
            // lower price.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Exoskeleton,
                _name = name,
                _creditsValue = 38,
                _armorValues = {ballistic = 10, chemical = 9, nuclear = 2, thermal = 3},
            };
            
            return item;
        } else if (name == "Liquid Harness") {
            // Totals 17+10+4+3 = 34 for 60 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Arms,
                _description = String.Empty,
                _type = ItemType.Exoskeleton,
                _name = name,
                _creditsValue = 60,
                _armorValues = {ballistic = 17, chemical = 10, nuclear = 4, thermal = 3},
            };
            
            return item;
        } else if (name == "Liquid Suit") {
            // Totals 22+13+5+5 = 45 for 75 credits, the highest total among Exoskeleton pieces.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Exoskeleton,
                _name = name,
                _creditsValue = 75,
                _armorValues = {ballistic = 22, chemical = 13, nuclear = 5, thermal = 5},
            };
            
            return item;
        } else if (name == "Liquid Boots") {
            // Totals 20+15+3+3 = 41 for 65 credits. The Liquid set costs 60+75+65 = 200.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Exoskeleton,
                _name = name,
                _creditsValue = 65,
                _armorValues = {ballistic = 20, chemical = 15, nuclear = 3, thermal = 3},
            };
            
            return item;
        }

        //
        // Epic Items
        //

        // Armor Plating
        else if (name == "Reinforced Arm Plate") {
            // In every Plated piece chemical is the largest channel. The pieces use "Arm Plate",
            // "Chest Plate" and "Leg Plate" for the Arms, Body and Legs slots. Totals 2+4+1+1 = 8
            // for 20 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Arms,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 20,
                _armorValues = {ballistic = 2, chemical = 4, nuclear = 1, thermal = 1},
            };
            
            return item;
        } else if (name == "Reinforced Chest Plate") {
            // The only Plated piece with a description. Totals 2+6+1+1 = 10 for 28 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = "Heavy plated armor that is welded right on.  Sounds painful.",
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 28,
                _armorValues = {ballistic = 2, chemical = 6, nuclear = 1, thermal = 1},
            };
            
            return item;
        } else if (name == "Reinforced Leg Plate") {
            // Totals 1+4+1+1 = 7 for 25 credits. The Reinforced set costs 20+28+25 = 73.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 25,
                _armorValues = {ballistic = 1, chemical = 4, nuclear = 1, thermal = 1},
            };
            
            return item;
        } else if (name == "Biosteel Arm Plate") {
            // Totals 3+7+1+2 = 13 for 35 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Arms,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 35,
                _armorValues = {ballistic = 3, chemical = 7, nuclear = 1, thermal = 2},
            };
            
            return item;
        } else if (name == "Biosteel Chest Plate") {
            // Totals 3+13+1+3 = 20 for 45 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 45,
                _armorValues = {ballistic = 3, chemical = 13, nuclear = 1, thermal = 3},
            };
            
            return item;
        } else if (name == "Biosteel Leg Plate") {
            // Totals 2+7+1+3 = 13 for 40 credits, equal to the Biosteel Arm Plate's total for 5
            // more credits.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 40,
                _armorValues = {ballistic = 2, chemical = 7, nuclear = 1, thermal = 3},
            };
            
            return item;
        } else if (name == "Composite Arm Plate") {
            // Totals 5+13+2+4 = 24 for 60 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Arms,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 60,
                _armorValues = {ballistic = 5, chemical = 13, nuclear = 2, thermal = 4},
            };
            
            return item;
        } else if (name == "Composite Chest Plate") {
            // Totals 7+23+3+5 = 38 for 75 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 75,
                _armorValues = {ballistic = 7, chemical = 23, nuclear = 3, thermal = 5},
            };
            
            return item;
        } else if (name == "Composite Leg Plate") {
            // Totals 4+15+2+6 = 27 for 65 credits. The Composite set costs 60+75+65 = 200.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 65,
                _armorValues = {ballistic = 4, chemical = 15, nuclear = 2, thermal = 6},
            };
            
            return item;
        } else if (name == "Energized Arm Plate") {
            // Totals 10+25+5+14 = 54 for 100 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Arms,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 100,
                _armorValues = {ballistic = 10, chemical = 25, nuclear = 5, thermal = 14},
            };
            
            return item;
        } else if (name == "Energized Chest Plate") {
            // Totals 12+40+5+11 = 68 for 130 credits. Its chemical 40 is the highest chemical
            // value on any armor.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 130,
                _armorValues = {ballistic = 12, chemical = 40, nuclear = 5, thermal = 11},
            };
            
            return item;
        } else if (name == "Energized Leg Plate") {
            // Totals 12+22+5+13 = 52 for 110 credits. The Energized set costs 100+130+110 = 340.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Plated,
                _name = name,
                _creditsValue = 110,
                _armorValues = {ballistic = 12, chemical = 22, nuclear = 5, thermal = 13},
            };
            
            return item;
        } 
        // Full Body Armor
        else if (name == "Repulsor Arms") {
            // Mech-typed pieces use "Arms", "Body" and "Legs" suffixes. In every Mech piece both
            // ballistic and thermal exceed chemical and nuclear. Totals 4+0+1+3 = 8 for 30
            // credits.
            Armor item = new Armor();
            item._slot = ItemSlot.Arms;
            item._description = String.Empty;
            item._type = ItemType.Mech;
            item._name = name;
            item._creditsValue = 30;
            item._armorValues.ballistic = 4;
            item._armorValues.chemical = 0;
            item._armorValues.nuclear = 1;
            item._armorValues.thermal = 3;

            return item;
        } else if (name == "Repulsor Body") {
            // Totals 7+1+2+6 = 16 for 45 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 45,
                _armorValues = {ballistic = 7, chemical = 1, nuclear = 2, thermal = 6},
            };
            
            return item;
        } else if (name == "Repulsor Legs") {
            // Totals 4+1+1+5 = 11 for 35 credits. The Repulsor set costs 30+45+35 = 110.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 35,
                _armorValues = {ballistic = 4, chemical = 1, nuclear = 1, thermal = 5},
            };
            
            return item;
        } else if (name == "Force Arms") {
            // "Force Arms" and "Force Diffuser" share a prefix but never collide, because the
            // comparison is on the whole string. Totals 7+1+3+5 = 16 for 55 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Arms,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 55,
                _armorValues = {ballistic = 7, chemical = 1, nuclear = 3, thermal = 5},
            };
            
            return item;
        } else if (name == "Force Body") {
            // Totals 12+3+3+13 = 31 for 75 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 75,
                _armorValues = {ballistic = 12, chemical = 3, nuclear = 3, thermal = 13},
            };
            
            return item;
        } else if (name == "Force Legs") {
            // Totals 5+2+3+8 = 18 for 60 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 60,
                _armorValues = {ballistic = 5, chemical = 2, nuclear = 3, thermal = 8},
            };
            
            return item;
        } else if (name == "Quantum Arms") {
            // Totals 15+3+5+13 = 36 for 90 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Arms,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 90,
                _armorValues = {ballistic = 15, chemical = 3, nuclear = 5, thermal = 13},
            };
            
            return item;
        } else if (name == "Quantum Body") {
            // Totals 25+5+5+25 = 60 for 130 credits, with ballistic and thermal equal.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 130,
                _armorValues = {ballistic = 25, chemical = 5, nuclear = 5, thermal = 25},
            };
            
            return item;
        } else if (name == "Quantum Legs") {
            // Totals 17+4+5+18 = 44 for 100 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 100,
                _armorValues = {ballistic = 17, chemical = 4, nuclear = 5, thermal = 18},
            };
            
            return item;
        } else if (name == "Gravity Arms") {
            // Totals 30+7+7+28 = 72 for 130 credits.
            Armor item = new Armor {
                _slot = ItemSlot.Arms,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 130,
                _armorValues = {ballistic = 30, chemical = 7, nuclear = 7, thermal = 28},
            };
            
            return item;
        } else if (name == "Gravity Body") {
            // Totals 50+10+10+50 = 120 for 200 credits. 200 is the highest credit value assigned
            // anywhere in this method.
            Armor item = new Armor {
                _slot = ItemSlot.Body,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 200,
                _armorValues = {ballistic = 50, chemical = 10, nuclear = 10, thermal = 50},
            };
            
            return item;
        } else if (name == "Gravity Legs") {
            // Totals 35+8+8+35 = 86 for 150 credits. The Gravity set costs 130+200+150 = 480.
            Armor item = new Armor {
                _slot = ItemSlot.Legs,
                _description = String.Empty,
                _type = ItemType.Mech,
                _name = name,
                _creditsValue = 150,
                _armorValues = {ballistic = 35, chemical = 8, nuclear = 8, thermal = 35},
            };            
            return item;
        }

        //
        // Legendary Items
        //
        // Dynamic
        else if (name == "Kinetic Equalizer") {
            // Each of the four Shield-typed items is a Body piece worth 100 credits that puts 150
            // into exactly one channel and 0 into the other three. 150 is three times the largest
            // single channel on any other armor, which is Gravity Body's 50. This one fills
            // ballistic.
            Armor item = new Armor();
            item._slot = ItemSlot.Body;
            item._description = String.Empty;
            item._type = ItemType.Shield;
            item._name = name;
            item._creditsValue = 100;
            item._armorValues.ballistic = 150;
            item._armorValues.chemical = 0;
            item._armorValues.nuclear = 0;
            item._armorValues.thermal = 0;

            return item;
        } else if (name == "Thermal Regulator") {
            // Same template with the 150 in thermal.
            Armor item = new Armor();
            item._slot = ItemSlot.Body;
            item._description = String.Empty;
            item._type = ItemType.Shield;
            item._name = name;
            item._creditsValue = 100;
            item._armorValues.ballistic = 0;
            item._armorValues.chemical = 0;
            item._armorValues.nuclear = 0;
            item._armorValues.thermal = 150;

            return item;
        } 
        // Static
        else if (name == "Chemical Neutralizer") {
            // Same template with the 150 in chemical. This key is separate from the utility named
            // "Neutralizer"; exact matching keeps them apart.
            Armor item = new Armor();
            item._slot = ItemSlot.Body;
            item._description = String.Empty;
            item._type = ItemType.Shield;
            item._name = name;
            item._creditsValue = 100;
            item._armorValues.ballistic = 0;
            item._armorValues.chemical = 150;
            item._armorValues.nuclear = 0;
            item._armorValues.thermal = 0;
            
            return item;
        } else if (name == "Force Diffuser") {
            // Same template, and its 150 lands in the nuclear channel. This key is separate from
            // the utility "Diffuser".
            Armor item = new Armor();
            item._slot = ItemSlot.Body;
            item._description = String.Empty;
            item._type = ItemType.Shield;
            item._name = name;
            item._creditsValue = 100;
            item._armorValues.ballistic = 0;
            item._armorValues.chemical = 0;
            item._armorValues.nuclear = 150;
            item._armorValues.thermal = 0;

            return item;
        }
        //
        // Weapons
        //

        // Medium Weapons
        if (name == "Rocket Launcher") {
            // The weapon chain begins with a plain if rather than else if. Every armor branch
            // returns, so control only gets here when no armor name matched, and the method still
            // behaves as a single chain. Rocket Launcher splits its damage 50+50 = 100 percent
            // between ballistic and thermal.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Heavier weapon.  Now we're talking!";
            item._type = ItemType.MediumWeapon;
            // Classes are appended one Add at a time. A Weapon branch with no Add calls, such as
            // the enemy weapons and Debug Cannon, leaves the list as a new Weapon has it.
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Initial);
            item._name = name;
            item._projectileGraphic = "MissileWithSmoke";
            item._projectileSpeed = 6;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 28;
            // Ammo is held on the new instance. Because every call builds a new Weapon, each
            // Rocket Launcher obtained here starts with 8, whatever other copies have fired.
            item._ammoRemaining = 8;
            item._aoeRange = 1;
            item._baseDamage = 40;
            item._percentOfDamage.ballistic = 50;
            item._percentOfDamage.thermal = 50;
            item._soundWhenFired = "RocketLauncher";
            item._soundWhenHit = "RocketLauncherImpact";
            item._particlesOnProjectile = "Rocket";
            item._particlesOnHit = "RocketHit";
            
            return item;
        } else if (name == "Atomic Warhead") {
            // Only Technologist is added. The shares 40+20+40 add to 100. An _aoeRange of 3 is the
            // largest area value in this method, shared with Debug Cannon, Neutron Bomb, Napalm
            // and Acid Bomb. It carries only 3 shots.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Just small enough so it doesn't blow you up as well";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._name = name;
            item._projectileGraphic = "MissileWithSmoke";
            item._projectileSpeed = 6;
            item._soundWhenFired = "Atomic Warhead";
            item._creditsValue = 70;
            item._ammoRemaining = 3;
            item._aoeRange = 3;
            item._baseDamage = 100;
            item._percentOfDamage.nuclear = 40;
            item._percentOfDamage.ballistic = 20;
            item._percentOfDamage.thermal = 40;
            item._particlesOnProjectile = "Rocket";
            item._particlesOnHit = "RocketHit";

            return item;
        } else if (name == "Heavy Laser") {
            //Increased damage over Laser
            Weapon item = new Weapon();
            // Against Laser: base damage 26 against 7, projectile speed 20 against 30, ammo 13
            // against 25, credits 15 against 9. No _projectileGraphic is set, only particle names.
            item._slot = ItemSlot.Weapon;
            item._description = "An upgraded laser weapon.  Extra refraction makes all the difference.";
            item._type = ItemType.MediumWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Medbot);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._useableByPlayerClass.Add(PlayerClass.Initial);
            item._name = name;
            item._projectileSpeed = 20;
            item._soundWhenFired = "HeavyLaser";
            item._creditsValue = 15;
            item._ammoRemaining = 13;
            item._aoeRange = 0;
            // _baseDamage accepts float literals such as 26f as well as whole numbers, so it is
            // floating-point and integer literals convert implicitly.
            item._baseDamage = 26f;
            item._percentOfDamage.thermal = 100;
            item._particlesOnProjectile = "HeavyLaser";
            item._particlesOnHit = "HeavyLaserHit";

            return item;
        } else if (name == "Gatling Gun") {
            // 31 ballistic per shot with 20 ammo at speed 9, against the Rifle's 10 per shot with
            // 20 ammo at speed 10.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Rapid fire fun";
            item._type = ItemType.MediumWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._useableByPlayerClass.Add(PlayerClass.Initial);
            item._name = name;
            item._projectileSpeed = 9;
            item._soundWhenFired = "Rifle3";
            item._creditsValue = 18;
            item._ammoRemaining = 20;
            item._aoeRange = 0;
            item._baseDamage = 31f;
            item._percentOfDamage.ballistic = 100;
            item._soundWhenHit = "BulletFlyby3";
            item._particlesOnProjectile = "GatlingGunBullets";
            item._particlesOnHit = "GatlingGunHit";
            item._particlesOnCharging = "GatlingGunCharge";

            return item;
        }

        // Light Weapons
        else if (name == "Rifle") {
            // Six classes are added. At 7 credits this is the lowest price of any weapon branch
            // that adds classes. Base damage times starting ammo is 10 × 20 = 200.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Standard Rifle.  Nothing too exciting.";
            item._type = ItemType.LightWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Medbot);
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._useableByPlayerClass.Add(PlayerClass.Initial);
            item._name = name;
            item._projectileSpeed = 10;
            item._soundWhenFired = "Rifle1";
            item._creditsValue = 7;
            item._ammoRemaining = 20;
            item._aoeRange = 0;
            item._baseDamage = 10;
            item._percentOfDamage.ballistic = 100;
            item._projectileGraphic = "RifleBullet";
            item._soundWhenHit = "BulletFlyby2";
            item._particlesOnHit = "RifleHit";
            item._particlesOnCharging = "RifleCharge";

            return item;
        } else if (name == "Laser") {
            // _projectileGraphic is set to String.Empty, so the visuals come only from the
            // particle names. Base damage times starting ammo is 7 × 25 = 175, below the Rifle's
            // 200.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "A standard laser gun.  Comes with lots of ammo.";
            item._type = ItemType.LightWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Medbot);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._useableByPlayerClass.Add(PlayerClass.Initial);
            item._name = name;
            item._projectileGraphic = String.Empty;
            item._projectileSpeed = 30;
            item._soundWhenFired = "Laser1";
            item._creditsValue = 9;
            item._ammoRemaining = 25;
            item._aoeRange = 0;
            item._baseDamage = 7;
            item._percentOfDamage.thermal = 100;
            item._particlesOnProjectile = "Laser";
            item._particlesOnHit = "LaserHit";

            return item;
        } else if (name == "Venom Grenade") {
            // The shares 50+50 split the 10 base damage between chemical and nuclear. _aoeRange is
            // 1 where the Rifle and Laser have 0.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "A simple canister filled with radioactive badness.  Don't drop it!";
            item._type = ItemType.LightWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Medbot);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Initial);
            item._name = name;
            item._projectileGraphic = "GreenGrenade";
            item._projectileSpeed = 4;
            item._soundWhenFired = "VenomGrenade";
            item._creditsValue = 15;
            item._ammoRemaining = 20;
            item._aoeRange = 1;
            item._baseDamage = 10;
            item._percentOfDamage.chemical = 50;
            item._percentOfDamage.nuclear = 50;
            item._soundWhenHit = "VenomGrenadeImpact";
            item._particlesOnHit = "VenomGrenadeHit";

            return item;
        } else if (name == "Corrosive Shot") {
            // A single-target weapon, 100 percent chemical with 15 base damage, 20 ammo and 15
            // credits.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Acid tipped rounds that eat through armor.";
            item._type = ItemType.LightWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Medbot);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._useableByPlayerClass.Add(PlayerClass.Initial);
            item._name = name;
            item._projectileSpeed = 7;
            item._soundWhenFired = "CorrosiveShot";
            item._creditsValue = 15;
            item._ammoRemaining = 20;
            item._aoeRange = 0;
            item._baseDamage = 15;
            item._percentOfDamage.chemical = 100;
            item._particlesOnProjectile = "CorrosiveShot";
            item._particlesOnHit = "CorrosiveShotHit";

            return item;
        } else if (name == "Cannon") {
            // The type comes from _type, not the section heading: Cannon is MediumWeapon although
            // it sits under Light Weapons. 20 ballistic, 17 ammo.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "A good size cannon.  When fired it makes a fun loud noise too.";
            item._type = ItemType.MediumWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Medbot);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._useableByPlayerClass.Add(PlayerClass.Initial);
            item._name = name;
            item._projectileGraphic = "RifleBullet";
            item._projectileSpeed = 12;
            item._soundWhenFired = "Cannon3";
            item._creditsValue = 19;
            item._ammoRemaining = 17;
            item._aoeRange = 0;
            item._baseDamage = 20;
            item._percentOfDamage.ballistic = 100;
            item._particlesOnHit = "CannonHit";
            item._particlesOnCharging = "CannonCharge";

            return item;
        } else if (name == "Debug Cannon") {
            // No classes are added. _name is set to "Cannon", so passing this item's _name back to
            // GetItem returns the regular Cannon with base 20, not another copy with 9999.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "I win!";
            item._type = ItemType.HeavyWeapon;
            item._name = "Cannon";
            item._projectileSpeed = 99;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 50;
            item._ammoRemaining = 17;
            item._aoeRange = 3;
            item._baseDamage = 9999f;
            item._percentOfDamage.ballistic = 34;
            item._percentOfDamage.chemical = 34;
            item._percentOfDamage.thermal = 34;
            item._animationOnHit = "explosion1";
            
            return item;
        } else if (name == "Hex Cannon") {
            // Only Technologist is added. The literal name equals the matched key. Base 75 with 8
            // ammo for 50 credits.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Designed to get through nearly any type of armor.  Technologist only.";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._name = "Hex Cannon";
            item._projectileSpeed = 6;
            item._soundWhenFired = "Hex Cannon";
            item._creditsValue = 50;
            item._ammoRemaining = 8;
            item._aoeRange = 0;
            item._baseDamage = 75;
            item._percentOfDamage.ballistic = 34;
            item._percentOfDamage.chemical = 34;
            item._percentOfDamage.thermal = 34;
            item._particlesOnCharging = "HexCannonCharge";
            item._particlesOnProjectile = "HexCannon";
            item._particlesOnHit = "HexCannonHit";

            return item;
        } else if (name == "Grenade") {
            //Initial/Trash weapon.  Equals ballistic cannon damage, but AOE
            Weapon item = new Weapon();
            // Against Cannon: the same 20 ballistic, but _aoeRange 1 against 0 and 8 ammo against
            // 17. The hit visual is set through _animationOnHit rather than _particlesOnHit.
            item._slot = ItemSlot.Weapon;
            item._description = "Fire in the hole!";
            item._type = ItemType.LightWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Medbot);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Initial);
            item._name = name;
            item._projectileGraphic = "GreenGrenade";
            item._projectileSpeed = 6;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 17;
            item._ammoRemaining = 8;
            item._aoeRange = 1;
            item._baseDamage = 20;
            item._percentOfDamage.ballistic = 100;
            item._animationOnHit = "explosion1";
            item._soundWhenHit = "Explosion1";
            
            return item;
        }

        // Heavy Weapons
        else if (name == "VX Gas") {
            // Typed MediumWeapon although it sits under Heavy Weapons. Only Cyborg and Mech are
            // added. _aoeRange is 2, with 100 percent chemical.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Nasty corrosive gas that covers a large area";
            item._type = ItemType.MediumWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._name = name;
            item._projectileSpeed = 4;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            item._ammoRemaining = 11;
            item._aoeRange = 2;
            item._baseDamage = 18;
            item._percentOfDamage.chemical = 100;
            
            return item;
        } else if (name == "Ice Beam") {
            // The shares 33+67 add to 100. It has no description, and no Initial class is added.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = String.Empty;
            item._type = ItemType.MediumWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._name = name;

            item._particlesOnProjectile = "IceBeam";
            item._particlesOnHit = "IceBeamHit";
            
            item._soundWhenFired = "Laser3";
            item._projectileSpeed = 30;
            item._creditsValue = 30;
            item._ammoRemaining = 15;
            item._aoeRange = 0;
            item._baseDamage = 40;
            item._percentOfDamage.chemical = 33;
            item._percentOfDamage.thermal = 67;
            
            return item;
        } else if (name == "Particle Beam") {
            // 100 percent nuclear, 30 base damage, 12 ammo at speed 30 for 35 credits.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "An ultra high energy beam that disrupts the molecular structure of what it hits";
            item._type = ItemType.MediumWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._useableByPlayerClass.Add(PlayerClass.Initial);
            item._name = name;
            item._projectileSpeed = 30;
            item._soundWhenFired = "Laser3";
            item._creditsValue = 35;
            item._ammoRemaining = 12;
            item._aoeRange = 0;
            item._baseDamage = 30;
            item._percentOfDamage.nuclear = 100;
            item._particlesOnProjectile = "ParticleBeam";
            item._particlesOnHit = "ParticleBeamHit";
            
            return item;
        } else if (name == "Neutron Bomb") {
            // Technologist only. _aoeRange 3 with 50 nuclear damage and 6 ammo.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "An unstable neutron core makes this a big nuclear mess.";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._name = name;
            item._projectileGraphic = "redBomb";
            item._projectileSpeed = 4;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 35;
            item._ammoRemaining = 6;
            item._aoeRange = 3;
            item._baseDamage = 50;
            item._percentOfDamage.nuclear = 100;
            item._particlesOnHit = "NeutronBombHit";

            return item;
        } else if (name == "Napalm") {
            // Technologist only. Its damage share is 100 percent chemical, with 45 base damage,
            // _aoeRange 3 and 4 ammo.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Sticky fire that doesn't go out";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._name = name;
            item._projectileGraphic = "orangeBomb";
            item._projectileSpeed = 5;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            item._ammoRemaining = 4;
            item._aoeRange = 3;
            item._baseDamage = 45;
            item._percentOfDamage.chemical = 100;
            item._animationOnHit = "explosion1";
            item._soundWhenHit = "NapalmBomb";
            
            return item;
        } else if (name == "Acid Bomb") {
            // Against Napalm: same area 3, same 30 credits and same channel, but base 40 against
            // 45 and 8 ammo against 4.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Heavy bombs filled with a highly corrosive mixture.  Nasty.";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._name = name;
            item._projectileGraphic = "greenBomb";
            item._projectileSpeed = 4;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            item._ammoRemaining = 8;
            item._aoeRange = 3;
            item._baseDamage = 40;
            item._percentOfDamage.chemical = 100;
            item._animationOnHit = "explosion1";
            item._soundWhenHit = "AcidBomb";

            return item;
        } else if (name == "Railgun") {
            // 70 ballistic single-target with 12 ammo, usable by Mech and Technologist only.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Let's find out what happens when you fire a projectile at several kilometers per second";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._name = name;
            item._projectileGraphic = "RifleBullet";
            item._projectileSpeed = 30;
            item._soundWhenFired = "Railgun";
            item._creditsValue = 50;
            item._ammoRemaining = 12;
            item._aoeRange = 0;
            item._baseDamage = 70;
            item._percentOfDamage.ballistic = 100;
            
            return item;
        } else if (name == "Plasma Cannon") {
            // The shares 50+50 split between thermal and nuclear, with a small area of 1.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Superheated plasma.  Explodes on impact.  What more do you need to know?";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._name = name;
            item._projectileGraphic = "purplePlasma";
            item._projectileSpeed = 10;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 50;
            item._ammoRemaining = 10;
            item._aoeRange = 1;
            item._baseDamage = 50;
            item._percentOfDamage.thermal = 50;
            item._percentOfDamage.nuclear = 50;
            
            return item;
        } else if (name == "Magma Blast") {
            // Same damage, ammo, credits and class list as Toxic Beam, but at projectile speed 7
            // against 9 and with the fireball graphic.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Hurling superheated rocks at people is always good";
            item._type = ItemType.MediumWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._name = name;
            item._projectileGraphic = "fireball";
            item._projectileSpeed = 7;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            item._ammoRemaining = 10;
            item._aoeRange = 0;
            item._baseDamage = 45;
            item._percentOfDamage.thermal = 100;
            
            return item;
        } else if (name == "Toxic Beam") {
            // Differs from Flux Beam only in name, description and damage channel. Graphic, speed,
            // classes, credits, ammo, area and base damage all match.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Liquefies anything it comes into contact with";
            item._type = ItemType.MediumWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._name = name;
            item._projectileGraphic = "blueLaser";
            item._projectileSpeed = 9;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            item._ammoRemaining = 10;
            item._aoeRange = 0;
            item._baseDamage = 45;
            item._percentOfDamage.chemical = 100;
            
            return item;
        } else if (name == "Flux Beam") {
            // The description is String.Empty, the one field besides name and damage channel in
            // which it differs from Toxic Beam.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = String.Empty;
            item._type = ItemType.MediumWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._name = name;
            item._projectileGraphic = "blueLaser";
            item._projectileSpeed = 9;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            // The nuclear one of the three 45-damage shop weapons, beside Magma Blast (thermal)
            // and Toxic Beam (chemical).
            item._ammoRemaining = 10;
            item._aoeRange = 0;
            item._baseDamage = 45;
            item._percentOfDamage.nuclear = 100;
            
            return item;
        } else if (name == "Devourer") {
            // 75 chemical single-target, the same base damage as Hex Cannon, for 50 credits and 12
            // ammo.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Eager to devour any flesh or metal in its path";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._name = name;
            item._projectileGraphic = "greenMist";
            item._projectileSpeed = 7;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 50;
            item._ammoRemaining = 12;
            item._aoeRange = 0;
            item._baseDamage = 75;
            item._percentOfDamage.chemical = 100;
            
            return item;
        } else if (name == "Chemical Z") {
            // One shot only: 120 chemical damage with _aoeRange 2, for 30 credits.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Prototype Chemical weapon.  Highly corrosive is an understatement.";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._name = name;
            item._projectileGraphic = "greenBomb";
            item._projectileSpeed = 7;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            item._ammoRemaining = 1;
            item._aoeRange = 2;
            item._baseDamage = 120;
            item._percentOfDamage.chemical = 100;
            
            return item;
        } else if (name == "Supernova") {
            // 8.5f shows _projectileSpeed is floating-point as well. Its 150 base damage with 1
            // ammo is the highest of any weapon branch that adds classes.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "Prototype heat weapon.  Try it out - it's a blast.";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Technologist);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Cyborg);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._name = name;
            item._projectileGraphic = "fireball";
            item._projectileSpeed = 8.5f;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            item._ammoRemaining = 1;
            item._aoeRange = 0;
            item._baseDamage = 150;
            item._percentOfDamage.thermal = 100;
            
            return item;
        } else if (name == "Wave Beam") {
            // 45 nuclear single-target with 15 ammo, against Flux Beam's 10 ammo in the same
            // channel.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = "A small nuclear blast that penetrates right through most types of armor";
            item._type = ItemType.HeavyWeapon;
            item._useableByPlayerClass.Add(PlayerClass.Mech);
            item._useableByPlayerClass.Add(PlayerClass.Ranger);
            item._useableByPlayerClass.Add(PlayerClass.Spreadbot);
            item._name = name;
            item._projectileGraphic = "yellowMist";
            item._projectileSpeed = 7;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 45;
            item._ammoRemaining = 15;
            item._aoeRange = 0;
            item._baseDamage = 45;
            item._percentOfDamage.nuclear = 100;
            
            return item;
        }

        // Enemy Weapons
        else if (name == "Snake Venom") {
            // Every branch under Enemy Weapons adds no classes and sets credits to 0 and ammo to
            // 99. Snake Venom is 10 chemical at speed 4.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = String.Empty;
            item._type = ItemType.LightWeapon;
            item._name = name;

            item._projectileGraphic = "greenSpit";
            item._projectileSpeed = 4;
            item._soundWhenFired = "SnakeSpit";
            item._creditsValue = 0;
            item._ammoRemaining = 99;
            item._aoeRange = 0;
            item._baseDamage = 10;
            item._percentOfDamage.chemical = 100;
            item._particlesOnHit = "SnakeVenomHit";
            
            return item;
        } else if (name == "Corrupted Snake Venom") {
            // Against Snake Venom: base 8 against 10, but _aoeRange 1 and speed 5 with an
            // explosion animation.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = String.Empty;
            item._type = ItemType.LightWeapon;
            item._name = name;
            item._projectileGraphic = "greenSpit";
            item._projectileSpeed = 5;
            item._animationOnHit = "explosion1";
            item._soundWhenFired = "SnakeSpit";
            item._creditsValue = 0;
            item._ammoRemaining = 99;
            item._aoeRange = 1;
            item._baseDamage = 8;
            item._percentOfDamage.chemical = 100;
            
            return item;
        } else if (name == "Corruptor Acid") {
            // 20 chemical with _aoeRange 2 and no firing sound.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = String.Empty;
            item._type = ItemType.LightWeapon;
            item._name = name;
            item._projectileGraphic = "greenSpit";
            item._projectileSpeed = 5;
            item._animationOnHit = "explosion1";
            item._soundWhenFired = String.Empty;
            item._creditsValue = 0;
            item._ammoRemaining = 99;
            item._aoeRange = 2;
            item._baseDamage = 20;
            item._percentOfDamage.chemical = 100;
            
            return item;
        } else if (name == "Fireball") {
            // The same numbers as Corruptor Acid (speed 5, area 2, base 20), but 100 percent
            // thermal. The key "Fireball" is separate from the lowercase "fireball" graphic name.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = String.Empty;
            item._type = ItemType.LightWeapon;
            item._name = name;
            item._projectileGraphic = "fireball";
            item._projectileSpeed = 5;
            item._animationOnHit = "explosion1";
            item._soundWhenFired = "Fireball";
            item._creditsValue = 0;
            item._ammoRemaining = 99;
            item._aoeRange = 2;
            item._baseDamage = 20;
            item._percentOfDamage.thermal = 100;
            
            return item;
        } else if (name == "Boulder") {
            // 100 base damage split 50+50 between ballistic and thermal, the highest base among
            // the enemy weapons.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = String.Empty;
            item._type = ItemType.LightWeapon;
            item._name = name;
            item._projectileGraphic = "boulder";
            item._projectileSpeed = 6;
            item._animationOnHit = "explosion1";
            item._soundWhenFired = "Boulder";
            item._creditsValue = 0;
            item._ammoRemaining = 99;
            item._aoeRange = 1;
            item._baseDamage = 100;
            item._percentOfDamage.ballistic = 50;
            item._percentOfDamage.thermal = 50;
            
            return item;
        } else if (name == "Shadow Attack") {
            // 7.5f speed, 35 ballistic, single target.
            Weapon item = new Weapon();
            item._slot = ItemSlot.Weapon;
            item._description = String.Empty;
            item._type = ItemType.LightWeapon;
            item._name = name;
            item._projectileGraphic = "fireball";
            item._projectileSpeed = 7.5f;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 0;
            item._ammoRemaining = 99;
            item._aoeRange = 0;
            item._baseDamage = 35;
            item._percentOfDamage.ballistic = 100;
            
            return item;
        }
        //
        // Utility Items
        //

        // Healing
        else if (name == "Small Medkit") {
            // Utility branches store their effect only as text. The 30 HP here appears in
            // _itemDisplayText alone; no numeric field set in this method carries it.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "It's a Small Medkit.  Cheap.  Good for topping people off or if you're short on credits.";
            item._itemDisplayText = "Restores up to 30 HP.";
            item._type = ItemType.Heal;
            item._projectileGraphic = "medkit";
            item._projectileSpeed = 10;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            item._ammoRemaining = 15;
            item._aoeRange = 0;
            item._soundWhenHit = "Heal";
            
            return item;
        } else if (name == "Medkit") {
            // The same 30 credits as Small Medkit, but 10 uses against 15; the stronger 50 HP
            // effect is again only in the text.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "It's a Medkit.  Good for when people decide to fight back.";
            item._itemDisplayText = "Restores up to 50 HP.";
            item._type = ItemType.Heal;
            item._projectileGraphic = "medkit";
            item._projectileSpeed = 10;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            item._ammoRemaining = 10;
            item._aoeRange = 0;
            item._soundWhenHit = "Heal";
            return item;
        } else if (name == "Heavy Medkit") {
            // 40 credits and 5 uses, with 85 HP stated only in the display text.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "It's a Heavy Medkit.  Great for when you are getting pummeled and need serious help.";
            item._itemDisplayText = "Restores up to 85 HP.";
            item._type = ItemType.Heal;
            item._projectileGraphic = "medkit";
            item._projectileSpeed = 10;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 40;
            item._ammoRemaining = 5;
            item._aoeRange = 0;
            item._soundWhenHit = "Heal";
            return item;
        } else if (name == "Nanogenes") {
            // The text states 25 × 3 = 75 HP in all, spread over rounds; no field here stores the
            // per-round amount or the duration.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Fire and forget heal over time utility.";
            item._itemDisplayText = "Restores 25 HP per round for 3 rounds.";
            item._type = ItemType.Heal;
            item._projectileGraphic = "medkit";
            item._projectileSpeed = 10;
            item._soundWhenFired = String.Empty;
            item._creditsValue = 30;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            item._soundWhenHit = "Heal";
            return item;
        }

        // Self Armor Buffs
        else if (name == "Heat Sink") {
            // Heat Sink, Shield Wall, Gas Mask and Lead Shield share type, graphic, sound, price
            // 10, ammo 7 and area 0, and differ only in name and text. Heat Sink and Shield Wall
            // also set _soundWhenFired to String.Empty; the later buffs leave it unset.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Lasers?  Ice beam?  No problem!";
            item._itemDisplayText = "+30 Thermal armor for 3 rounds";
            item._type = ItemType.ArmorBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenFired = String.Empty;
            item._soundWhenHit = "BuffArmor";
            item._creditsValue = 10;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            return item;
        } else if (name == "Shield Wall") {
            // Same numbers as Heat Sink; only the channel named in the text differs.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Rifles?  Cannons?  No problem!";
            item._itemDisplayText = "+30 Ballistic armor for 3 rounds";
            item._type = ItemType.ArmorBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenFired = String.Empty;
            item._soundWhenHit = "BuffArmor";
            item._creditsValue = 10;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            return item;
        } else if (name == "Gas Mask") {
            // Same numbers as Heat Sink, with chemical named in the text, and no _soundWhenFired
            // assignment.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Well, at least your face is protected";
            item._itemDisplayText = "+30 Chemical armor for 3 rounds";
            item._type = ItemType.ArmorBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffArmor";
            item._creditsValue = 10;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            return item;
        } else if (name == "Lead Shield") {
            // Same numbers as Gas Mask, with nuclear named in the text.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "A serious chunk of lead to stop that radiation";
            item._itemDisplayText = "+30 Nuclear armor for 3 rounds";
            item._type = ItemType.ArmorBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffArmor";
            item._creditsValue = 10;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            return item;
        } else if (name == "Neutralizer") {
            // The text promises +100 for 1 round, against +30 for 3 rounds (90 in all) from the
            // cheaper buffs. It costs 20 credits with 4 uses against 10 credits with 7.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "What's that?  The chemicals didn't quite combine like you wanted?  So sorry!";
            item._itemDisplayText = "+100 Chemical armor for 1 round";
            item._type = ItemType.ArmorBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffArmor";
            item._creditsValue = 20;
            item._ammoRemaining = 4;
            item._aoeRange = 0;
            return item;
        } else if (name == "Magnetic Field") {
            // Same numbers as Neutralizer, with ballistic named in the text.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Gatling gun?  Railgun?  No problem!";
            item._itemDisplayText = "+100 Ballistic armor for 1 round";
            item._type = ItemType.ArmorBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffArmor";
            item._creditsValue = 20;
            item._ammoRemaining = 4;
            item._aoeRange = 0;
            return item;
        } else if (name == "Diffuser") {
            // Same numbers as Neutralizer, with thermal named in the text. This key is separate
            // from the armor "Force Diffuser".
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Plasma cannon?  Napalm?  No problem!";
            item._itemDisplayText = "+100 Thermal armor for 1 round";
            item._type = ItemType.ArmorBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffArmor";
            item._creditsValue = 20;
            item._ammoRemaining = 4;
            item._aoeRange = 0;
            return item;
        } else if (name == "Aegis") {
            // The most expensive ArmorBuff at 50 credits, with 5 uses.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "The ultimate armor.  For one hit only!";
            item._itemDisplayText = "Take no damage on next hit";
            item._type = ItemType.ArmorBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffArmor";
            item._creditsValue = 50;
            item._ammoRemaining = 5;
            item._aoeRange = 0;
            return item;
        } else if (name == "Repairer") {
            // The only branch typed RemoveBuff, with its own "RemoveDebuff" hit sound.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "All better";
            item._itemDisplayText = "Removes 1 debuff";
            item._type = ItemType.RemoveBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "RemoveDebuff";
            item._creditsValue = 10;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            return item;
        }

        // Self DamageBuffs
        else if (name == "Plutonium Isotope") {
            // The four +10 damage buffs share 13 uses and the "BuffDamage" sound. This one costs
            // 30 credits against 20 for the others.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "There's not much for defense against this one";
            item._itemDisplayText = "+10 Nuclear damage for 2 rounds";
            item._type = ItemType.WeaponBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffDamage";
            item._creditsValue = 30;
            item._ammoRemaining = 13;
            item._aoeRange = 0;
            return item;
        } else if (name == "Igniter") {
            // Same as Plutonium Isotope apart from name, texts and the 20-credit price.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Flame On!";
            item._itemDisplayText = "+10 Thermal damage for 2 rounds";
            item._type = ItemType.WeaponBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffDamage";
            item._creditsValue = 20;
            item._ammoRemaining = 13;
            item._aoeRange = 0;
            return item;
        } else if (name == "Explosive Rounds") {
            // Same numbers as Igniter, with ballistic named in the text.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Explosions!  Need more Explosions!";
            item._itemDisplayText = "+10 Ballistic damage for 2 rounds";
            item._type = ItemType.WeaponBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffDamage";
            item._creditsValue = 20;
            item._ammoRemaining = 13;
            item._aoeRange = 0;
            return item;
        } else if (name == "Catalyst") {
            // Same numbers as Igniter, with chemical named in the text.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Add some extra fuel to the fire";
            item._itemDisplayText = "+10 Chemical damage for 2 rounds";
            item._type = ItemType.WeaponBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffDamage";
            item._creditsValue = 20;
            item._ammoRemaining = 13;
            item._aoeRange = 0;
            return item;
        } else if (name == "Scope") {
            // A percentage buff rather than a flat one, with 7 uses for 15 credits.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "steady... wait...  Gotcha!";
            item._itemDisplayText = "+30% damage for 2 rounds";
            item._type = ItemType.WeaponBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffDamage";
            item._creditsValue = 15;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            return item;
        } else if (name == "Cluster Shot") {
            // Shares the "BuffMultiShot" hit sound with Ammo Pack; 10 credits, 7 uses.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Thrice the fun";
            item._itemDisplayText = "Next shot also hits nearby enemies for 50% damage";
            item._type = ItemType.WeaponBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffMultiShot";
            item._creditsValue = 10;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            return item;
        } else if (name == "Accelerator") {
            // The escaped \" characters make the stored description begin and end with a double
            // quote. It has 1 use for 50 credits.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "\"... Woah! Look at that, there's nothing left!\"";
            item._itemDisplayText = "300% damage on your next shot";
            item._type = ItemType.WeaponBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffDamage";
            item._creditsValue = 50;
            item._ammoRemaining = 1;
            item._aoeRange = 0;
            return item;
        }

        // Self SpeedBuffs
        else if (name == "Stim Pack") {
            // Although it sits under the speed heading, its type is ArmorBuff, so any code
            // branching on _type groups it with Heat Sink, not with Speed Boost. It uses the
            // "Heal" sound.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Best to use in advance when you know the pain is coming";
            item._itemDisplayText = "+100 Current and Max HP for 3 rounds";
            item._type = ItemType.ArmorBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "Heal";
            item._creditsValue = 12;
            item._ammoRemaining = 8;
            item._aoeRange = 0;
            return item;
        } else if (name == "Speed Boost") {
            // The text states +5 speed for 2 rounds, with 7 uses for 12 credits.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Don't fall behind";
            item._itemDisplayText = "+5 speed for 2 rounds";
            item._type = ItemType.SpeedBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffSpeed";
            item._creditsValue = 12;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            return item;
        } else if (name == "Adrenaline Boost") {
            // The text states +10 speed for a single round, twice Speed Boost's amount for a
            // shorter span, at 10 credits.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Move, Move, Move!  NOW!";
            item._itemDisplayText = "+10 speed until next round";
            item._type = ItemType.SpeedBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffSpeed";
            item._creditsValue = 10;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            return item;
        } else if (name == "Repeater") {
            // Typed SpeedBuff with the "BuffOther" hit sound, 13 credits.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Once more, with feeling!";
            item._itemDisplayText = "Take an extra turn next round";
            item._type = ItemType.SpeedBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffOther";
            item._creditsValue = 13;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            return item;
        } else if (name == "Ammo Pack") {
            // Typed WeaponBuff and sharing Cluster Shot's sound; 25 credits and 4 uses.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Why stop at shooting one enemy at a time?";
            item._itemDisplayText = "Next shot hits all enemies";
            item._type = ItemType.WeaponBuff;
            item._projectileGraphic = "Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffMultiShot";
            item._creditsValue = 25;
            item._ammoRemaining = 4;
            item._aoeRange = 0;
            return item;
        } else if (name == "Burning Armor") {
            // Typed WeaponBuff but the only buff whose graphic is "orangeBomb" rather than "Buff";
            // it uses the "BuffArmor" sound.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "A burn for a burn";
            item._itemDisplayText = "Deals damage back when you are hit";
            item._type = ItemType.WeaponBuff;
            item._projectileGraphic = "orangeBomb";
            item._projectileSpeed = 10;
            item._soundWhenHit = "BuffArmor";
            item._creditsValue = 30;
            item._ammoRemaining = 5;
            item._aoeRange = 0;
            return item;
        }

        // Enemy DE-Buffs
        else if (name == "Goo Bomb") {
            // The debuff branches are the only ones that assign _targetsAlly, each setting it to
            // false; other utilities keep the default of a new Utility. The "De-Buff" graphic is
            // shared by every debuff.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "You're not going anywhere";
            item._itemDisplayText = "Speed -5 until next round";
            item._type = ItemType.Debuff;
            item._projectileGraphic = "De-Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "DebuffSpeed";
            item._creditsValue = 10;
            item._ammoRemaining = 9;
            item._aoeRange = 0;
            item._targetsAlly = false;
            return item;
        } else if (name == "Piercing Round") {
            // The armor debuffs each state -20 for 2 rounds, with 7 uses for 10 credits; this one
            // names ballistic.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "... I see a weak spot!";
            item._itemDisplayText = "-20 Ballistic armor for 2 rounds";
            item._type = ItemType.Debuff;
            item._projectileGraphic = "De-Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "DebuffArmor";
            item._creditsValue = 10;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            item._targetsAlly = false;
            return item;
        } else if (name == "Thermal Fuel") {
            // Same numbers as Piercing Round, with thermal named in the text.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Soak with fuel before setting on fire.  Seems like a good idea to me";
            item._itemDisplayText = "-20 Thermal armor for 2 rounds";
            item._type = ItemType.Debuff;
            item._projectileGraphic = "De-Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "DebuffArmor";
            item._creditsValue = 10;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            item._targetsAlly = false;
            return item;
        } else if (name == "Compound A") {
            // Same numbers as Piercing Round, with chemical named in the text.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Just add Compound B later for big fun";
            item._itemDisplayText = "-20 Chemical armor for 2 rounds";
            item._type = ItemType.Debuff;
            item._projectileGraphic = "De-Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "DebuffArmor";
            item._creditsValue = 10;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            item._targetsAlly = false;
            return item;
        } else if (name == "Sniper Shot") {
            // Typed Debuff rather than RemoveBuff, the type Repairer uses, so code branching on
            // _type treats it like the other debuffs. 13 uses for 12 credits.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Now now, we'll have no more of that!";
            item._itemDisplayText = "Removes 1 buff";
            item._type = ItemType.Debuff;
            item._projectileGraphic = "De-Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "RemoveBuff";
            item._creditsValue = 12;
            item._ammoRemaining = 13;
            item._aoeRange = 0;
            item._targetsAlly = false;
            return item;
        } else if (name == "Smoke Bomb") {
            // 7 credits and 7 uses, with the "DebuffDamage" hit sound.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Classic, yet still highly effective";
            item._itemDisplayText = "-30% damage next round";
            item._type = ItemType.Debuff;
            item._projectileGraphic = "De-Buff";
            item._projectileSpeed = 10;
            item._soundWhenHit = "DebuffDamage";
            item._creditsValue = 7;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            item._targetsAlly = false;
            return item;
        }



    // Enemy Debuffs
        else if (name == "Shock") {
            // Projectile speed 15 against 10 for the other debuffs above; 10 uses for 20 credits.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Wait... What just happened?";
            item._itemDisplayText = "Movement counter goes to 0";
            item._type = ItemType.Debuff;
            item._projectileGraphic = "De-Buff";
            item._projectileSpeed = 15;
            item._soundWhenHit = "DebuffSpeed";
            item._creditsValue = 20;
            item._ammoRemaining = 10;
            item._aoeRange = 0;
            item._targetsAlly = false;
            return item;
        } else if (name == "Ice Prison") {
            // Same speed 15 as Shock, with 7 uses for 25 credits.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = "Stop that right now!";
            item._itemDisplayText = "Movement counter does not increase for a short time";
            item._type = ItemType.Debuff;
            item._projectileGraphic = "De-Buff";
            item._projectileSpeed = 15;
            item._soundWhenHit = "DebuffSpeed";
            item._creditsValue = 25;
            item._ammoRemaining = 7;
            item._aoeRange = 0;
            item._targetsAlly = false;
            return item;
        }


        // lamp - both target ally and others
        else if (name == "Lamp Debuff") {
            // The only branch that sets _targetsAlly to true. Credits 0 and 1 use, with empty
            // description and display text.
            Utility item = new Utility();
            item._slot = ItemSlot.Utility;
            item._name = name;
            item._description = String.Empty;
            item._itemDisplayText = String.Empty;
            item._type = ItemType.Debuff;
            item._projectileGraphic = "De-Buff";
            item._projectileSpeed = 5;
            item._soundWhenHit = "DebuffArmor";
            item._creditsValue = 0;
            item._ammoRemaining = 1;
            item._aoeRange = 0;
            item._targetsAlly = true;
            return item;
        }


        // not found
        return null;
    }
}
