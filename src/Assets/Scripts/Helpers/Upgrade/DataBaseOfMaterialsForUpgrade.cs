/*
 * Holds fixed upgrade tables for two tracks, SP (levels 1–21) and EQ (levels 1–10). For a target
 * level, one method of each pair returns the materials and amounts required, and the other returns
 * the percent chance of success and failure. The material lists are built from ten MaterialData
 * fields. Each list method overwrites the quantity of the fields it uses before adding them, so
 * those fields are state shared between calls, and both tracks write gold. In the document,
 * FillMaterialsHolder and UpgradeSystem pass the item's current level plus one, compare the
 * amounts with MAIN_VAR and roll against the success value.
 */
using System.Collections.Generic;


/// <summary>
/// Has no Unity callbacks of its own; in the document its methods run when FillMaterialsHolder
/// calls them through mdata or UpgradeSystem calls them through DBOM.
/// </summary>
public class DataBaseOfMaterialsForUpgrade : UnityEngine.MonoBehaviour
{ 

   

    //specs items
    private MaterialData afeathers = new MaterialData() { name = "angel's feather", quantity = 0 };
    /// <summary>
    /// Every material field starts at quantity 0 and gets a real amount only when a list method
    /// sets it. Its name string is the key FillMaterialsHolder and UpgradeSystem pass to
    /// MAIN_VAR.GetAmountOfMaterial and MAIN_VAR.AddAmountOfMaterial, and the path
    /// FillMaterialsHolder passes to Resources.Load for the icon, so renaming a material changes
    /// all three lookups. gold is the one field both list methods write, so its quantity reflects
    /// whichever track was asked last.
    /// </summary>
    private MaterialData gold = new MaterialData() { name = "gold", quantity = 0 };
    private MaterialData fmoon = new MaterialData() { name = "full moon", quantity = 0 };
    /// <summary>
    /// Each soul field belongs to one block of five SP levels: green for 1–5, red for 6–10 and blue
    /// for 11–15. Blue appears again at level 21 in a much larger amount.
    /// </summary>
    private MaterialData gsoul = new MaterialData() { name = "green shining soul", quantity = 0 };
    private MaterialData rsoul = new MaterialData() { name = "red shining soul", quantity = 0 };
    private MaterialData bsoul = new MaterialData() { name = "blue shining soul", quantity = 0 };
    /// <summary>
    /// Used as the tier item for SP levels 16–20 and again, alongside blue soul, at level 21.
    /// </summary>
    private MaterialData dgem = new MaterialData() { name = "dragon gem", quantity = 0 };

    //equip items
    private MaterialData cella = new MaterialData() { name = "cella", quantity = 0 };
    /// <summary>
    /// cella appears at every EQ level, rising from 20 at level 1 to 600 at level 10. The gem
    /// changes with the level: soul gem for levels 1–5, complete soul gem for levels 6–10.
    /// </summary>
    private MaterialData sgem = new MaterialData() { name = "soul gem", quantity = 0 };
    private MaterialData cgem = new MaterialData() { name = "complete soul gem", quantity = 0 };



    //consts for specs
    public List<MaterialData> SPGetMaterialsList(int upgradeLevel)
    {
        // A new list is built on every call, so an upgradeLevel with no case (0, a negative value
        // or anything above 21) returns an empty list rather than null, and callers then find no
        // material to check.
        List<MaterialData> list = new List<MaterialData>();

        // Each case first writes quantities into the shared fields, then adds them in a fixed
        // order: gold, angel's feather, full moon, then the tier item. A field that a case does
        // not touch keeps whatever quantity an earlier call gave it, but it is not added to this
        // list.
        switch (upgradeLevel)
        {
            // Level 1 costs 200000 gold, 3 feathers, 1 full moon and 2 green souls. Through level
            // 5, gold stays at 200000 while the other amounts grow; level 5 needs 15 feathers, 10
            // moons and 10 green souls.
            case 1:
                {
                    gold.quantity = 200000;
                    fmoon.quantity = 1;
                    afeathers.quantity = 3;
                    gsoul.quantity = 2;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(gsoul);
                    break;
                }
            case 2:
                {
                    gold.quantity = 200000;
                    fmoon.quantity = 3;
                    afeathers.quantity = 5;
                    gsoul.quantity = 4;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(gsoul);
                    break;
                }
            case 3:
                {
                    gold.quantity = 200000;
                    fmoon.quantity = 5;
                    afeathers.quantity = 8;
                    gsoul.quantity = 6;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(gsoul);
                    break;
                }

            case 4:
                {
                    gold.quantity = 200000;
                    fmoon.quantity = 7;
                    afeathers.quantity = 10;
                    gsoul.quantity = 8;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(gsoul);
                    break;
                }

            case 5:
                {
                    gold.quantity = 200000;
                    fmoon.quantity = 10;
                    afeathers.quantity = 15;
                    gsoul.quantity = 10;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(gsoul);
                    break;
                }
            // From level 6, gold jumps to 500000 and the tier item becomes red soul, starting at 1
            // and rising by one per level to 5 at level 10. Moons rise by 2 per level (12 to 20)
            // and feathers by 5 (20 to 40).
            case 6:
                {
                    gold.quantity = 500000;
                    fmoon.quantity = 12;
                    afeathers.quantity = 20;
                    rsoul.quantity = 1;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(rsoul);
                    break;
                }
            case 7:
                {
                    gold.quantity = 500000;
                    fmoon.quantity = 14;
                    afeathers.quantity = 25;
                    rsoul.quantity = 2;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(rsoul);
                    break;
                }
            case 8:
                {
                    gold.quantity = 500000;
                    fmoon.quantity = 16;
                    afeathers.quantity = 30;
                    rsoul.quantity = 3;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(rsoul);
                    break;
                }

            case 9:
                {
                    gold.quantity = 500000;
                    fmoon.quantity = 18;
                    afeathers.quantity = 35;
                    rsoul.quantity = 4;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(rsoul);
                    break;
                }

            case 10:
                {
                    gold.quantity = 500000;
                    fmoon.quantity = 20;
                    afeathers.quantity = 40;
                    rsoul.quantity = 5;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(rsoul);
                    break;
                }

            // Levels 11–15 cost 1000000 gold and 1 to 5 blue souls. Moons continue rising by 2 (22
            // to 30), and feathers go from 45 to 70, with the last step being +10 instead of +5.
            case 11:
                {
                    gold.quantity = 1000000;
                    fmoon.quantity = 22;
                    afeathers.quantity = 45;
                    bsoul.quantity = 1;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(bsoul);
                    break;
                }
            case 12:
                {
                    gold.quantity = 1000000;
                    fmoon.quantity = 24;
                    afeathers.quantity = 50;
                    bsoul.quantity = 2;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(bsoul);
                    break;
                }
            case 13:
                {
                    gold.quantity = 1000000;
                    fmoon.quantity = 26;
                    afeathers.quantity = 55;
                    bsoul.quantity = 3;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(bsoul);
                    break;
                }

            case 14:
                {
                    gold.quantity = 1000000;
                    fmoon.quantity = 28;
                    afeathers.quantity = 60;
                    bsoul.quantity = 4;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(bsoul);
                    break;
                }

            case 15:
                {
                    gold.quantity = 1000000;
                    fmoon.quantity = 30;
                    afeathers.quantity = 70;
                    bsoul.quantity = 5;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(bsoul);
                    break;
                }

            // Levels 16–20 use dragon gems, rising by 2 per level from 2 to 10. Gold is no longer
            // flat: it rises by 250000 per level, from 1250000 to 2250000. Feathers rise by 10 (80
            // to 120) and moons by 2 (32 to 40).
            case 16:
                {
                    gold.quantity = 1250000;
                    fmoon.quantity = 32;
                    afeathers.quantity = 80;
                    dgem.quantity = 2;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(dgem);
                    break;
                }
            case 17:
                {
                    gold.quantity = 1500000;
                    fmoon.quantity = 34;
                    afeathers.quantity = 90;
                    dgem.quantity = 4;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(dgem);
                    break;
                }
            case 18:
                {
                    gold.quantity = 1750000;
                    fmoon.quantity = 36;
                    afeathers.quantity = 100;
                    dgem.quantity = 6;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(dgem);
                    break;
                }
            case 19:
                {
                    gold.quantity = 2000000;
                    fmoon.quantity = 38;
                    afeathers.quantity = 110;
                    dgem.quantity = 8;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(dgem);
                    break;
                }
            case 20:
                {
                    gold.quantity = 2250000;
                    fmoon.quantity = 40;
                    afeathers.quantity = 120;
                    dgem.quantity = 10;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(dgem);
                    break;
                }

            // This is the only case that returns five entries, requiring both 50 blue souls and 20
            // dragon gems along with 10000000 gold, 200 feathers and 50 moons.
            case 21:
                {
                    gold.quantity = 10000000;
                    fmoon.quantity = 50;
                    afeathers.quantity = 200;
                    bsoul.quantity = 50;
                    dgem.quantity = 20;

                    list.Add(gold);
                    list.Add(afeathers);
                    list.Add(fmoon);
                    list.Add(bsoul);
                    list.Add(dgem);
                    break;
                }
        }

        // The list holds only the entries added by the matched case, or nothing when no case
        // matched.
        return list;
    }

    /// <summary>
    /// Builds a new UpgradeChances inside each case, so changing the returned value does not affect
    /// later calls. The two values are percentages that add up to 100 in every case, and
    /// UpgradeSystem treats an attempt as successful when a roll from Random.Range(0, 100) is at or
    /// below success.
    /// </summary>
    public UpgradeChances SPGetUpgradeChancesForUpgrade(int upgradeLevel)
    {
        UpgradeChances chances;

        switch (upgradeLevel)
        {
            // Success starts at 100% for level 1 and falls by 10 per level to 50% at level 5, with
            // one exception: it falls by 20 from level 1 to level 2 (80%).
            case 1:
                {
                    chances = new UpgradeChances()
                    {
                        success = 100.0f,
                        failure = 0.0f,
                    };
                    break;
                }
            case 2:
                {
                    chances = new UpgradeChances()
                    {
                        success = 80.0f,
                        failure = 20.0f,
                    };
                    break;
                }
            case 3:
                {
                    chances = new UpgradeChances()
                    {
                        success = 70.0f,
                        failure = 30.0f,
                    };
                    break;
                }

            case 4:
                {
                    chances = new UpgradeChances()
                    {
                        success = 60.0f,
                        failure = 40.0f,
                    };
                    break;
                }

            case 5:
                {
                    chances = new UpgradeChances()
                    {
                        success = 50.0f,
                        failure = 50.0f,
                    };
                    break;
                }
            // Levels 6–10 start at 40% and lose 5 points per level, reaching 20% at level 10.
            case 6:
                {
                    chances = new UpgradeChances()
                    {
                        success = 40.0f,
                        failure = 60.0f,
                    };
                    break;
                }
            case 7:
                {
                    chances = new UpgradeChances()
                    {
                        success = 35.0f,
                        failure = 65.0f,
                    };
                    break;
                }
            case 8:
                {
                    chances = new UpgradeChances()
                    {
                        success = 30.0f,
                        failure = 70.0f,
                    };
                    break;
                }

            case 9:
                {
                    chances = new UpgradeChances()
                    {
                        success = 25.0f,
                        failure = 75.0f,
                    };
                    break;
                }

            case 10:
                {
                    chances = new UpgradeChances()
                    {
                        success = 20.0f,
                        failure = 80.0f,
                    };
                    break;
                }

            // Levels 11–15 fall steeply: 10, 7, 5, 3, then 1.5%.
            case 11:
                {
                    chances = new UpgradeChances()
                    {
                        success = 10.0f,
                        failure = 90.0f,
                    };
                    break;
                }
            case 12:
                {
                    chances = new UpgradeChances()
                    {
                        success = 7.0f,
                        failure = 93.0f,
                    };
                    break;
                }
            case 13:
                {
                    chances = new UpgradeChances()
                    {
                        success = 5.0f,
                        failure = 95.0f,
                    };
                    break;
                }

            case 14:
                {
                    chances = new UpgradeChances()
                    {
                        success = 3.0f,
                        failure = 97.0f,
                    };
                    break;
                }

            case 15:
                {
                    chances = new UpgradeChances()
                    {
                        success = 1.5F,
                        failure = 98.5f,
                    };
                    break;
                }

            // Levels 16–20 lose 0.2 points per level, from 1.2% to 0.4%, and level 21 drops to
            // 0.1%.
            case 16:
                {
                    chances = new UpgradeChances()
                    {
                        success = 1.2f,
                        failure = 98.8f,
                    };
                    break;
                }
            case 17:
                {
                    chances = new UpgradeChances()
                    {
                        success = 1.0f,
                        failure = 99.0f,
                    };
                    break;
                }
            case 18:
                {
                    chances = new UpgradeChances()
                    {
                        success = 0.8f,
                        failure = 99.2f,
                    };
                    break;
                }
            case 19:
                {
                    chances = new UpgradeChances()
                    {
                        success = 0.6f,
                        failure = 99.4f,
                    };
                    break;
                }
            case 20:
                {
                    chances = new UpgradeChances()
                    {
                        success = 0.4f,
                        failure = 99.6f,
                    };
                    break;
                }

            case 21:
                {
                    chances = new UpgradeChances()
                    {
                        success = 0.1f,
                        failure = 99.9f,
                    };
                    break;
                }

            // Any level without a case, including 0 and anything above 21, gets 0% success and
            // 100% failure. These are the same values for which SPGetMaterialsList returns an
            // empty list.
            default:
                {
                    chances = new UpgradeChances()
                    {
                        success = 0.0f,
                        failure = 100.0f,
                    };
                    break;
                }

        }
        return chances;
    }
    //cons for equip
    //only for 1-10
    public List<MaterialData> EQGetMaterialsList(int upgradeLevel)
    {
        // Covers EQ levels 1–10 only; any other value returns this list empty. Each case writes
        // gold, cella and one gem type, then adds them in the order gold, cella, gem.
        List<MaterialData> list = new List<MaterialData>();

        switch (upgradeLevel)
        {
            case 1:
                {
                    //gold cella soulgem
                    gold.quantity = 100000;
                    // Level 1 example: 100000 gold, 20 cella and 1 soul gem. Through level 5, gold
                    // climbs to 1000000, cella to 160 and soul gems to 3.
                    cella.quantity = 20;
                    sgem.quantity = 1;
                    list.Add(gold);
                    list.Add(cella);
                    list.Add(sgem);
                    break;
                }
            case 2:
                {
                    gold.quantity = 200000;
                    cella.quantity = 50;
                    sgem.quantity = 1;
                    list.Add(gold);
                    list.Add(cella);
                    list.Add(sgem);
                    break;
                }
            case 3:
                {
                    gold.quantity = 300000;
                    cella.quantity = 80;
                    sgem.quantity = 2;
                    list.Add(gold);
                    list.Add(cella);
                    list.Add(sgem);
                    break;
                }

            case 4:
                {
                    gold.quantity = 500000;
                    cella.quantity = 120;
                    sgem.quantity = 2;
                    list.Add(gold);
                    list.Add(cella);
                    list.Add(sgem);
                    break;
                }

            case 5:
                {
                    gold.quantity = 1000000;
                    cella.quantity = 160;
                    sgem.quantity = 3;

                    list.Add(gold);
                    list.Add(cella);
                    list.Add(sgem);
                    break;
                }
            // From level 6, the gem switches to complete soul gem, with counts restarting at 1 and
            // reaching 3 at level 10. Gold climbs from 2000000 to 20000000 and cella from 220 to
            // 600.
            case 6:
                {
                    gold.quantity = 2000000;
                    cella.quantity = 220;
                    cgem.quantity = 1;

                    list.Add(gold);
                    list.Add(cella);
                    list.Add(cgem);
                    break;
                }
            case 7:
                {
                    gold.quantity = 5000000;
                    cella.quantity = 280;
                    cgem.quantity = 1;

                    list.Add(gold);
                    list.Add(cella);
                    list.Add(cgem);
                    break;
                }
            case 8:
                {
                    gold.quantity = 7500000;
                    cella.quantity = 380;
                    cgem.quantity = 2;

                    list.Add(gold);
                    list.Add(cella);
                    list.Add(cgem);
                    break;
                }

            case 9:
                {
                    gold.quantity = 10000000;
                    cella.quantity = 480;
                    cgem.quantity = 2;

                    list.Add(gold);
                    list.Add(cella);
                    list.Add(cgem);
                    break;
                }

            case 10:
                {
                    gold.quantity = 20000000;
                    cella.quantity = 600;
                    cgem.quantity = 3;

                    list.Add(gold);
                    list.Add(cella);
                    list.Add(cgem);
                    break;
                }

        }
        // Either the three entries of the matched level or an empty list.
        return list;
    }

    /// <summary>
    /// Builds a new UpgradeChances per call, with success and failure adding up to 100. Any level
    /// outside 1–10 falls to the default of 0% success.
    /// </summary>
    public UpgradeChances EQGetUpgradeChancesForUpgrade(int upgradeLevel)
    {
        UpgradeChances chances;

        switch (upgradeLevel)
        {
            // The empty case label falls through, so levels 1 and 2 share the same guaranteed 100%
            // success.
            case 1:
            case 2:
                {
                    chances = new UpgradeChances()
                    {
                        success = 100.0f,
                        failure = 0.0f,
                    };
                    break;
                }
            // Success falls through 90, 80, 60, 50, 40, 35 and 30% for levels 3 to 9.
            case 3:
                {
                    chances = new UpgradeChances()
                    {
                        success = 90.0f,
                        failure = 10.0f,
                    };
                    break;
                }
            case 4:
                {
                    chances = new UpgradeChances()
                    {
                        success = 80.0f,
                        failure = 20.0f,
                    };
                    break;
                }

            case 5:
                {
                    chances = new UpgradeChances()
                    {
                        success = 60.0f,
                        failure = 40.0f,
                    };
                    break;
                }
            case 6:
                {
                    chances = new UpgradeChances()
                    {
                        success = 50.0f,
                        failure = 50.0f,
                    };
                    break;
                }
            case 7:
                {
                    chances = new UpgradeChances()
                    {
                        success = 40.0f,
                        failure = 60.0f,
                    };
                    break;
                }
            case 8:
                {
                    chances = new UpgradeChances()
                    {
                        success = 35.0f,
                        failure = 65.0f,
                    };
                    break;
                }

            case 9:
                {
                    chances = new UpgradeChances()
                    {
                        success = 30.0f,
                        failure = 70.0f,
                    };
                    break;
                }

            // The last EQ level drops sharply from 30% to 10%.
            case 10:
                {
                    chances = new UpgradeChances()
                    {
                        success = 10.0f,
                        failure = 90.0f,
                    };
                    break;
                }

            // Covers 0, negative values and levels above 10, which also get an empty material
            // list.
            default:
                {
                    chances = new UpgradeChances()
                    {
                        success = 0.0f,
                        failure = 100.0f,
                    };
                    break;
                }

        }
        return chances;
    }


}
