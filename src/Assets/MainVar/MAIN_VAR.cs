/*
 * Keeps the player's global state in static fields, and keeps that state saved and recalculated.
 * On Awake, one instance becomes the singleton MV and survives scene loads. Start loads the save
 * through SaveController and rebuilds the weapon, specialist and material lists from the stored
 * '+'-joined JSON strings. It then adds default entries to any empty list, computes stats and
 * opens the main menu. After that, Save runs every five seconds and CalculateStats every 0.3
 * seconds, rebuilding the Calc fields from the chosen weapon, its shell options and the chosen
 * specialist. Other code reads those fields and uses static helpers such as CalculateDamage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Result of one CalculateDamage roll; that method always leaves resisDown and defDown at 0 and
/// copies the bonus-to-bosses and bonus-to-monsters percentages straight from the current
/// calculated stats.
/// </summary>
public class CalculatedDamageData
{
    public int damage;
    public int eleDamage;
    public int resisDown;
    public int defDown;
    public int weaponLevel;
    public int critDamage;
    public int dmgToBosses;
    public int dmgToMonsters;
    public bool isCrit;
}
public class MAIN_VAR : MonoBehaviour
{
    /// <summary>
    /// Singleton instance assigned in Awake; a second MAIN_VAR that wakes while this is set
    /// destroys its own game object.
    /// </summary>
    public static MAIN_VAR MV;
    /// <summary>
    /// Save record and its controller, both set in InitialLoadSavingSystem; Save and
    /// DeleteSavedData need them, so they only work after Start has run.
    /// </summary>
    private static SaveData sd = null;
    private static SaveController sc = null;

    /// <summary>
    /// Serialized weapon list: one JsonUtility object per weapon, each followed by '+', so a
    /// non-empty value ends with a trailing '+'.
    /// </summary>
    private static string jsonWeapon = "";

    private static string jsonSpecialist = "";
    private static string jsonMaterials = "";

    private static string version = "0.0.5";

    /// <summary>
    /// Weapon inventory shared by all scenes; ChosenWeaponId and SelectedEQID refer to
    /// WeaponData.id values in this list.
    /// </summary>
    public static List<WeaponData> wd = new List<WeaponData>{};

    public static List<SpecialistData> SD = new List<SpecialistData> {};

    public static List<MaterialData> MD = new List<MaterialData> {};
    
    /// <summary>
    /// Id of the equipped weapon, restored from the save on load; -1 makes InitialLoadSavingSystem
    /// pick the first weapon in wd.
    /// </summary>
    public static int ChosenWeaponId = 1;

    public static int ChosenSecondWeaponId = 2;
    public static int ChosenSpecialistId = 1;

    


    public static int levelDifficulty = 1;
    public static string levelType = "LevelOne";
    

    public static bool isUsingSkill = false;

    // base stats
    public static int baseHP = 200;
    public static int baseMP = 70;

    public static int baseMainDMG = 5;
    public static int baseSecDMG = 5;

    public static int baseDefMelee = 5;
    public static int baseDefRanged = 5;
    public static int baseDefMagic = 7;

    public static int baseDodge = 5;

    public static int baseMainHitRate = 5;
    public static int baseSecHitRate = 5;

    public static float baseSpeed = 2.0f;
    public static float baseAttackSpeed = 1.0f;

    // calculated stats
    public static int CalcMaxHP = 0;
    public static int CalcMaxMP = 0;

    public static int CalcMainDMG = 0;
    public static int CalcMainDMGMin = 0;
    public static int CalcMainDMGMax = 0;

    public static int CalcMainCritChance = 0;
    public static int CalcMainCritDmg = 0;


    public static int CalcMainHitRate = 0;

    public static int CalcSecDMG = 0;
    public static int CalcSecDMGMin = 0;
    public static int CalcSecDMGMax = 0;

    public static int CalcSecCritChance = 0;
    public static int CalcSecCritDmg = 0;

    public static int CalcSecHitRate = 0;

    public static int CalcDefMelee = 0;
    public static int CalcDefRanged = 0;
    public static int CalcDefMagic = 0;

    public static int CalcDodge = 0;

    public static int CalcSoftChance = 0;
    public static int CalcSoftDamage = 0;

    public static int CalcElementalDamage = 0;


    

    // specialist stats
    public static int CalcSLDmg = 0;
    public static int CalcSLDef = 0;
    public static int CalcSLEle = 0;
    public static int CalcSLEnergy = 0;

    // bonus from skill points equiped
    public static int CalcSPBonusDamage = 0;
    public static int CalcSPBonusCritChance = 0;
    public static int CalcSPBonusCritDamage = 0;
    public static int CalcSPBonusDef = 0;
    public static int CalcSPBonusAllres = 0;
    public static int CalcSPBonusHitrate = 0;
    public static int CalcSPBonusHP = 0;
    public static int CalcSPBonusMP = 0;
    public static int CalcSPBonusDodge = 0;
    public static int CalcSPBonusElement = 0;

    public static int CalcSPResFire = 0;
    public static int CalcSPResWater = 0;
    public static int CalcSPResLight = 0;
    public static int CalcSPResShadow = 0;


    // bonus from equip's shell
    public static int CalcResFire = 0;
    public static int CalcResWater = 0;
    public static int CalcResLight = 0;
    public static int CalcResShadow = 0;

    public static int CalcDmgToMonsters = 0;
    public static int CalcDmgToBosses = 0;
    public static int CalcGoldGaining = 0;
    public static int CalcMatsGaining = 0;


    /// <summary>
    /// Speed stays at baseSpeed plus BoostSpeed; CalculateStats recomputes it on each run, so a
    /// boost lasts as long as BoostSpeed holds it.
    /// </summary>
    public static float CalcSpeed = 1f;
    public static float BoostSpeed = 0f;
    public static float CalcAttackSpeed = 1f;
    public static float BoostAttackSpeed = 0f;

    public static int curExp = 0;
    public static int maxExp = 100;

    public static int level = 1;
    public static int jobExpMax = 100;

    public static string SpName = "";
    /// <summary>
    /// -1 means nothing is selected; DeleteWeaponByEQID resets the selection to this value.
    /// </summary>
    public static int SelectedEQID = -1;
    public static int SelectedSPID = -1;

    /// <summary>
    /// Seconds X has been held without release; Update deletes the save and quits once this passes
    /// 3.
    /// </summary>
    private float deletingDataTimer = 0f;
    void Start()
    {
        // Awake has already settled the singleton by the time Start runs, so the load works on the
        // surviving instance.
        InitialLoadSavingSystem();
        // InvokeRepeating calls these methods by name: the first autosave comes after 5 s and
        // repeats every 5 s, and stats refresh every 0.3 s starting at 0.1 s.
        InvokeRepeating("Save", 5f, 5f);
        InvokeRepeating("CalculateStats", 0.1f, 0.3f);
    }

    void InitialLoadSavingSystem()
    {
        sc = GetComponent<SaveController>();
        // A null result means there is no save, so a fresh record is built from the current JSON
        // strings, which are still empty at first launch.
        sd = sc.LoadGame();

        if (sd == null)
        {
            sd = new SaveData()
            {
                sdJsonWeapon = jsonWeapon,
                sdJsonSpecialist = jsonSpecialist,
                sdJsonMaterials = jsonMaterials,
                saveVersion = "0.0.5",
                chosenSpecialist = 1,
                chosenWeapon = 1
            };
            Debug.Log("NEW DATA CREATED");
        }
        else
        {
            jsonWeapon = sd.sdJsonWeapon;
            jsonSpecialist = sd.sdJsonSpecialist;
            jsonMaterials = sd.sdJsonMaterials;
            ChosenWeaponId = sd.chosenWeapon;
            ChosenSpecialistId = sd.chosenSpecialist;
            Debug.Log("LOADED SAVED DATA");
        }

        // Writes the record right away, so a brand-new game has a save file before the first
        // autosave.
        sc.SaveGame(sd);
        // The lists are rebuilt only after the JSON strings are set from the save; the default
        // items below are added only if parsing left a list empty.
        makeWeaponListFromWeaponJson();
        makeSpecialistListFromSpecialistJson();
        makeMaterialsListFromMaterialJson();
    
        // IF INVENTORY IS EMPTY, give them basic weapon by default
        if(wd.Count == 0)
        {
            // Starter inventory gets two bows with ids 1 and 2, matching the default
            // ChosenWeaponId of 1 and ChosenSecondWeaponId of 2.
            wd.Add(
                new WeaponData{
                    id = 1,
                    critChance = 15,
                    critDamage = 130,
                    dmg = 200,
                    hitRate = 70,
                    name = "Beginner's Bow",
                    rarityLevel = 0,
                    upgradeLevel = 0,
                    type = "Bow",
                    softChance = 10,
                    softDamage = 30,
                    iconNameRsrc = "bow1",
                    shellType = "No shell"
                }
            );

            wd.Add(
                new WeaponData{
                    id = 2,
                    critChance = 15,
                    critDamage = 130,
                    dmg = 100,
                    hitRate = 70,
                    name = "Beginner's Bow",
                    rarityLevel = 8,
                    upgradeLevel = 0,
                    type = "Bow",
                    softChance = 10,
                    softDamage = 30,
                    iconNameRsrc = "bow1",
                    shellType = "No shell"
                }
            );
        }
        
        // IF SPECIALIST LIST IS EMPTY, give them basic specialist
        if(SD.Count == 0)
        {
            // Starter specialist uses id 1, matching the default ChosenSpecialistId, so
            // CalculateStats can find it.
            SD.Add(
                new SpecialistData{
                    id = 1,
                    fairyElement = "Water",
                    jobExp = 0,
                    jobLevel = 1,
                    name = "Ranger",
                    perfection = 0,
                    PDamage = 0,
                    PDefence = 0,
                    PElement = 0,
                    PEnergy = 0,
                    PFire = 0,
                    PWater = 0,
                    PLight = 0,
                    PShadow = 0,
                    resFire = 3,
                    resWater = 13,
                    resLight = 7,
                    resShadow = 5,
                    upgrade = 0,
                    iconNameRsrc = "ranger_idle"
                }
            );
        }
        // IF NOTHING IS SELECTED, SELECT FIRST
        if(ChosenWeaponId == -1)
        {
            ChosenWeaponId = wd[0].id;
        }


        // CalculateStats needs ChosenWeaponId and ChosenSpecialistId to match entries in wd and
        // SD, because it reads fields from the found objects without a null check.
        CalculateStats();
        // Loading MainMenu does not destroy this object, because Awake marked it
        // DontDestroyOnLoad.
        SceneManager.LoadScene("MainMenu");
    }


    void makeWeaponJsonFromWeaponList()
    {
        // The string is rebuilt from scratch, so weapons removed from wd disappear from the next
        // save.
        jsonWeapon = "";
        foreach (WeaponData weaponData in wd)
        {
            jsonWeapon += JsonUtility.ToJson(weaponData);
            jsonWeapon += "+";
            Debug.Log("SAVE::WEAPON SAVE:  " + jsonWeapon);
        }
    }

    void makeWeaponListFromWeaponJson()
    {
        wd = new List<WeaponData>();
        // Splitting "a+b+" gives "a", "b" and a trailing empty string; an empty jsonWeapon gives
        // one empty string, so the list stays empty.
        string[] res = jsonWeapon.Split('+');

        foreach (string row in res)
        {
            // Stops at the first empty piece, which is normally the one after the final '+'.
            if (row == "") break;

            wd.Add(JsonUtility.FromJson<WeaponData>(row));
            Debug.Log("SAVE::WEAPON LOAD:  " + row);
        }
    }

    void makeSpecialistJsonFromSpecialistList()
    {
        jsonSpecialist = "";
        foreach (SpecialistData SpList in SD)
        {
            jsonSpecialist += JsonUtility.ToJson(SpList);
            jsonSpecialist += "+";
        }
    }

    void makeSpecialistListFromSpecialistJson()
    {
        // Uses the same '+'-separated format as the weapon list; a new list replaces the old one
        // instead of adding to it.
        SD = new List<SpecialistData>();
        string[] res = jsonSpecialist.Split('+');

        foreach (string row in res)
        {
            if (row == "") break;

            SD.Add(JsonUtility.FromJson<SpecialistData>(row));
        }
    }

    void makeMaterialJsonFromMaterialList()
    {
        jsonMaterials = "";
        foreach (MaterialData matList in MD)
        {
            jsonMaterials += JsonUtility.ToJson(matList);
            jsonMaterials += "+";
        }
    }

    void makeMaterialsListFromMaterialJson()
    {
        // Same '+'-separated parsing as weapons and specialists; an empty string yields an empty
        // MD.
        MD = new List<MaterialData>();
        string[] res = jsonMaterials.Split('+');

        foreach (string row in res)
        {
            if (row == "") break;

            MD.Add(JsonUtility.FromJson<MaterialData>(row));
        }
    }

    /// <summary>
    /// Awake runs before Start, so a duplicate instance is destroyed before it can load or schedule
    /// saving.
    /// </summary>
    private void Awake() {
        if(MV != null)
        {
            Destroy(gameObject);
        }else
        {
            MV = this;
        }

        // Keeps the surviving instance, with its scheduled Save and CalculateStats calls, alive
        // across scene changes.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Rebuilds every derived stat from scratch on each call. It gathers shell options from the
    /// chosen weapon and SL points from the chosen specialist, walks the SL damage point table,
    /// then combines everything with the base stats.
    /// </summary>
    public void CalculateStats()
    {
        // reset every data
        CalcMaxHP = 0;
        CalcMaxMP = 0;
        CalcMainDMG = 0;
        CalcMainDMGMin = 0;
        CalcMainDMGMax = 0;
        CalcMainCritChance = 0;
        CalcMainCritDmg = 0;
        CalcMainHitRate = 0;
        CalcDefMelee =0;
        CalcDefRanged =0;
        CalcDefMagic =0;
        CalcDodge =0;
        CalcSoftChance =0;
        CalcSoftDamage =0;
        CalcElementalDamage = 0;
        CalcSLDmg = 0;
        CalcSLDef = 0;
        CalcSLEle = 0;
        CalcSLEnergy = 0;
        CalcSPBonusDamage = 0;
        CalcSPBonusCritChance =0;
        CalcSPBonusCritDamage =0;
        CalcSPBonusDef =0;
        CalcSPBonusAllres =0;
        CalcSPBonusHitrate =0;
        CalcSPBonusHP =0;
        CalcSPBonusMP =0;
        CalcSPBonusDodge =0;
        CalcSPBonusElement =0;
        CalcSPResFire =0;
        CalcSPResWater = 0;
        CalcSPResLight =0;
        CalcSPResShadow =0;
        CalcResFire =0;
        CalcResWater =0;
        CalcResLight =0;
        CalcResShadow =0;
        CalcDmgToBosses =0;
        CalcDmgToMonsters =0;
        CalcGoldGaining =0;
        CalcMatsGaining =0;

        // get info
        CalcSpeed = baseSpeed + BoostSpeed;


        WeaponData chosenWeapon = GetChosenWeapon();
        SpecialistData chosenSpecialist = SD.Find(b => b.id == ChosenSpecialistId);

        // Needs a specialist whose id equals ChosenSpecialistId; otherwise chosenSpecialist is
        // null and this line throws.
        SpName = chosenSpecialist.name;
        // get shell effect from player's weapon
        int plusCritC = 0;
        int plusCritD = 0;
        int plusBaseDamage = 0;
        int plusHitrate = 0;
        int plusDmgMonsters = 0;
        int plusDmgBosses = 0;
        int plusGold = 0;
        int plusMats = 0;
        int plusSLDmg = 0;
        int plusOtherSL = 0;

        // Each shell option is looked up by its exact display name; only the first matching entry
        // counts, and an absent option leaves its bonus at 0.
        if(chosenWeapon.shellOptions.Find(v => v.optionName == "Critical Chance")!=null)
        plusCritC = chosenWeapon.shellOptions.Find(v => v.optionName == "Critical Chance").value;

        if(chosenWeapon.shellOptions.Find(v => v.optionName == "Critical Damage")!=null)
        plusCritD = chosenWeapon.shellOptions.Find(v => v.optionName == "Critical Damage").value;
        
        if(chosenWeapon.shellOptions.Find(v => v.optionName == "Enhanced Base Damage")!=null)
        plusBaseDamage = chosenWeapon.shellOptions.Find(v => v.optionName == "Enhanced Base Damage").value;

        if(chosenWeapon.shellOptions.Find(v => v.optionName == "Hit rate")!=null)
        plusHitrate = chosenWeapon.shellOptions.Find(v => v.optionName == "Hit rate").value;

        if(chosenWeapon.shellOptions.Find(v => v.optionName == "Damage to monsters")!=null)
        plusDmgMonsters = chosenWeapon.shellOptions.Find(v => v.optionName == "Damage to monsters").value;

        if(chosenWeapon.shellOptions.Find(v => v.optionName == "Damage to bosses")!=null)
        plusDmgBosses = chosenWeapon.shellOptions.Find(v => v.optionName == "Damage to bosses").value;

        if(chosenWeapon.shellOptions.Find(v => v.optionName == "Gold gaining")!=null)
        plusGold = chosenWeapon.shellOptions.Find(v => v.optionName == "Gold gaining").value;

        if(chosenWeapon.shellOptions.Find(v => v.optionName == "Materials gaining")!=null)
        plusMats = chosenWeapon.shellOptions.Find(v => v.optionName == "Materials gaining").value;

        if(chosenWeapon.shellOptions.Find(v => v.optionName == "Increase SL Damage")!=null)
        plusSLDmg = chosenWeapon.shellOptions.Find(v => v.optionName == "Increase SL Damage").value;

        if(chosenWeapon.shellOptions.Find(v => v.optionName == "Increase overall SL points")!=null)
        plusOtherSL = chosenWeapon.shellOptions.Find(v => v.optionName == "Increase overall SL points").value;

        // "Increase overall SL points" adds to all four SL values, while "Increase SL Damage" adds
        // only to damage.
        CalcSLDmg =  chosenSpecialist.SLDamage + plusSLDmg + plusOtherSL;
        CalcSLDef =  chosenSpecialist.SLDefence + plusOtherSL;
        CalcSLEle =  chosenSpecialist.SLElement + plusOtherSL;
        CalcSLEnergy =  chosenSpecialist.SLEnergy + plusOtherSL;

        // calculate formula
        CalcSLDmg = chosenSpecialist.upgrade * 5 +  chosenSpecialist.SLDamage + plusSLDmg + plusOtherSL;
        // Adds the bonus for each point from 1 up to the total, so bonuses stack across all
        // reached points. Example: 10 points give 10 for point 1, 8×5 for points 2–9 and 5 for
        // point 10, which makes 55 damage plus 10 hit rate. Point 0 and points above 100 fall into
        // default and add nothing.
        for (int i = 0; i <= CalcSLDmg; i++)
        {
            switch (i)
            {
                case 1:
                CalcSPBonusDamage+=10;
                break;
                case 2: case 3: case 4: case 5: case 6: case 7: case 8: case 9:
                CalcSPBonusDamage+=5;
                break;
                case 10:
                CalcSPBonusDamage+=5;
                CalcSPBonusHitrate+=10;
                break;
                case 11: case 12: case 13: case 14: case 15: case 16: case 17: case 18: case 19:
                CalcSPBonusDamage+=6;
                break;
                case 20:
                CalcSPBonusDamage+=6;
                CalcSPBonusCritChance+=2;
                break;
                case 21: case 22: case 23: case 24: case 25: case 26: case 27: case 28: case 29: 
                CalcSPBonusDamage+=7;
                break;
                case 30:
                CalcSPBonusDamage+=12;
                CalcSPBonusHitrate+=10;
                break;
                case 31: case 32: case 33: case 34: case 35: case 36: case 37: case 38: case 39:
                CalcSPBonusDamage+=8;
                break;
                case 40:
                CalcSPBonusDamage+=8;
                CalcSPBonusCritDamage+=10;
                break;
                case 41: case 42: case 43: case 44: case 45: case 46: case 47: case 48: case 49:
                CalcSPBonusDamage+=9;
                break;
                case 50:
                CalcSPBonusDamage+=9;
                CalcSPBonusHP+=200;
                CalcSPBonusMP+=200;
                break;
                case 51: case 52: case 53: case 54: case 55: case 56: case 57: case 58: case 59:
                CalcSPBonusDamage+=10;
                break;
                case 60:
                CalcSPBonusDamage+=10;
                CalcSPBonusHitrate+=15;
                break;
                case 61: case 62: case 63: case 64: case 65: case 66: case 67: case 68: case 69:
                CalcSPBonusDamage+=11;
                break;
                case 70:
                CalcSPBonusDamage+=16;
                CalcSPBonusHitrate+=15;
                break;
                case 71: case 72: case 73: case 74: case 75: case 76: case 77: case 78: case 79:
                CalcSPBonusDamage+=13;
                break;
                case 80:
                CalcSPBonusDamage+=13;
                CalcSPBonusCritChance+=3;
                break;
                case 81: case 82: case 83: case 84: case 85: case 86: case 87: case 88: case 89:
                CalcSPBonusDamage+=14;
                break;
                case 90:
                CalcSPBonusDamage+=14;
                CalcSPBonusCritDamage+=20;
                break;
                case 91: case 92: case 93: case 94:
                CalcSPBonusDamage+=15;
                break;
                case 95:
                CalcSPBonusDamage+=16;
                break;
                case 96: case 97:
                CalcSPBonusDamage+=17;
                break;
                case 98: case 99:
                CalcSPBonusDamage+=20;
                break;
                case 100:
                CalcSPBonusDamage+=25;
                CalcSPBonusCritChance+=3;
                CalcSPBonusCritDamage+=20;
                CalcSPBonusHP+=200;
                CalcSPBonusMP+=200;
                break;
                default:
                // no bonus
                break;
            }
        }

        // Example for the starter bow with no SL points or shells: 5 + 200 = 205, giving a minimum
        // of 184 (184.5 truncated) and a maximum of 225.
        CalcMainDMG = baseMainDMG + chosenWeapon.dmg + CalcSPBonusDamage + plusBaseDamage;
        CalcMainDMGMin = (int) (CalcMainDMG * 0.9f);
        CalcMainDMGMax = (int) (CalcMainDMG * 1.1f);

        // Hit rate, crit chance and crit damage each add the weapon's value, the SL table bonus
        // and the matching shell option.
        CalcMainHitRate = baseMainHitRate + chosenWeapon.hitRate + CalcSPBonusHitrate + plusHitrate;
        CalcMainCritChance = chosenWeapon.critChance + CalcSPBonusCritChance + plusCritC;
        CalcMainCritDmg = chosenWeapon.critDamage + CalcSPBonusCritDamage + plusCritD;

        CalcDmgToMonsters = plusDmgMonsters;
        CalcDmgToBosses = plusDmgBosses;
        CalcAttackSpeed = CalcMainHitRate + BoostAttackSpeed;
        CalcSoftChance = chosenWeapon.softChance;
        CalcSoftDamage = chosenWeapon.softDamage;
        CalcElementalDamage = chosenWeapon.elementDamage;

        // Elemental resistance is the specialist's base resistance plus its P value for that
        // element; the equipment resistance fields then copy these totals.
        CalcSPResFire = chosenSpecialist.resFire + chosenSpecialist.PFire;
        CalcSPResWater = chosenSpecialist.resWater + chosenSpecialist.PWater;
        CalcSPResLight = chosenSpecialist.resLight + chosenSpecialist.PLight;
        CalcSPResShadow = chosenSpecialist.resShadow + chosenSpecialist.PShadow;

        CalcResFire = CalcSPResFire;
        CalcResWater = CalcSPResWater;
        CalcResLight = CalcSPResLight;
        CalcResShadow = CalcSPResShadow;

        CalcGoldGaining = plusGold;
        CalcMatsGaining = plusMats;

        // CalcMaxHP and CalcMaxMP were zeroed at the top, so these lines set base plus SL bonus.
        // For example, reaching point 50 gives 200 + 200 = 400 HP.
        CalcMaxHP += baseHP + CalcSPBonusHP;
        CalcMaxMP += baseMP + CalcSPBonusMP;

        
    }

    public static WeaponData GetChosenWeapon()
    {
        // Returns null when no weapon has ChosenWeaponId.
        return wd.Find(weapon => weapon.id == ChosenWeaponId);
    }

    public static int GetChosenWeaponID()
    {
        return ChosenWeaponId;
    }

    public static void SetChosenWeaponBySelectedEQID()
    {
        ChosenWeaponId = GetSelectedEQID();
    }

    public static WeaponData GetWeaponByNameFromDictionary(string name)
    {
         return new WeaponData();
    }

    public static SpecialistData GetChosenSpecialist()
    {
        return SD.Find(specialist => specialist.id == ChosenSpecialistId);
    }

    public static void SetChosenSpecialistBySPID()
    {
        ChosenSpecialistId = GetSelectedSPID();
    }

    /// <summary>
    /// Returns the quantity of the last entry whose name matches, or 0 when no material has that
    /// name.
    /// </summary>
    public static int GetAmountOfMaterial(string name){
        
        int matamount = 0;
        foreach (MaterialData mat in MD)
        {
            if(mat.name.Equals(name))
            {
                matamount = mat.quantity;
            }
        }

        return matamount;

    }

    /// <summary>
    /// Only the first entry with a matching name changes. A negative amount is refused (false) if
    /// it would push the quantity below zero or if the material is missing. A missing material with
    /// a non-negative amount, including 0, is added as a new entry.
    /// </summary>
    public static bool AddAmountOfMaterial(string name, int amount){
        
        foreach (MaterialData mat in MD)
        {
            if(mat.name.Equals(name))
            {
                if(amount < 0)
                {
                    if(mat.quantity+amount < 0)
                    {
                        return false;
                    }
                }
                mat.quantity = mat.quantity+amount;
                return true;
            }
        }

        if(amount<0)
        {
            return false;
        }

        MaterialData newMat = new MaterialData{
            name = name,
            quantity = amount,
        };
        MD.Add(newMat);
        return true;
    }

    public static void AddNewWeapon(WeaponData newEq)
    {
        wd.Add(newEq);
    }

    /// <summary>
    /// When no weapon has this id, Find returns null and Remove finds nothing to remove; the
    /// selection is cleared either way.
    /// </summary>
    public static void DeleteWeaponByEQID(int EQID){
        WeaponData deletedWeapon = wd.Find(weapon => weapon.id == EQID);
        wd.Remove(deletedWeapon);

        SetSelectedEQID(-1);
    }

    /// <summary>
    /// Maps difficulty 0–10 to a multiplier that grows from 1.0 to 3.0; any other value gives 1.
    /// </summary>
    public static float CalculateLevelMultiplier(int diff){

        switch(diff)
        {
            case 0:
            return 1.0f;
            case 1:
            return 1.1f;
            case 2:
            return 1.15f;
            case 3:
            return 1.22f;
            case 4:
            return 1.33f;
            case 5:
            return 1.43f;
            case 6:
            return 1.54f;
            case 7:
            return 1.65f;
            case 8:
            return 1.9f;
            case 9:
            return 2.2f;
            case 10:
            return 3f;
            default:
            return 1f;
        }
    }

    /// <summary>
    /// Names the rarity tiers 0–10; any other value gives an empty string.
    /// </summary>
    public static string GetRarityName(int rarity)
    {
         switch(rarity)
         {
            case 0:
            return "Casual";
            case 1:
            return "Useful";
            case 2:
            return "Good";
            case 3:
            return "High quality";
            case 4:
            return "Excellent";
            case 5:
            return "Ancient";
            case 6:
            return "Mysterious";
            case 7:
            return "Legendary";
            case 8:
            return "Phenomenal";
            case 9:
            return "Heroic";
            case 10:
            return "Godlike";
            default:
            return "";
         }
    }

    /// <summary>
    /// Formats amounts of a million and up with two decimals and a suffix, for example 2500000
    /// becomes "2.50m". Smaller amounts get group separators from the current culture, for example
    /// 1234 becomes "1,234".
    /// </summary>
    public static string GetFriendlyAmount(int amount){
        string inArgs ="";
        if (amount >= 1000000 && amount < 1000000000) {
            inArgs = string.Format("{0:f2}m", amount/1000000f);
        } else if(amount >= 1000000000){
            inArgs = string.Format("{0:F2}b", amount/1000000000f);
        }else{
            inArgs = string.Format ("{0:n0}", amount);
        }
        return inArgs;
    }


    /// <summary>
    /// Rolls one hit from the current calculated stats plus skill modifiers. The steps are
    /// multiplier, crit roll, soft-damage roll, then a random ±10% spread, each applied to both
    /// physical and elemental damage.
    /// </summary>
    public static CalculatedDamageData CalculateDamage(float damageMultiplier, int damageBaseAdd, int critChanceAdd, int critDmgAdd)
    {
        bool isCrit = false;
        // The multiplier scales the base damage plus damageBaseAdd, and it scales the elemental
        // damage on its own.
        float calcDamage = ((CalcMainDMG+damageBaseAdd)*damageMultiplier);
        float calcEleDamage = CalcElementalDamage*damageMultiplier;
        int myCritChance = CalcMainCritChance + critChanceAdd;
        float critDamageAmount = 0;
        // The integer Random.Range(0,100) returns 0–99, so a crit chance of 15 succeeds on 15 of
        // the 100 values.
        if(UnityEngine.Random.Range(0,100) < myCritChance)
        {
            // Crit adds the crit percentage of the damage on top. Example: 205 damage at 130% adds
            // 266.5, giving 471.5. The value recorded in critDamage is only this added part.
            critDamageAmount = calcDamage * ((CalcMainCritDmg + critDmgAdd)/100f);
            calcDamage += critDamageAmount; // CRIT DAMAGE HITTED!
            calcEleDamage += calcEleDamage * ((CalcMainCritDmg + critDmgAdd)/100f); //ELE REATES LIKE CRIT DAMAGE
            isCrit = true;
        }

        int mySoftChance = CalcSoftChance;
       
        if(UnityEngine.Random.Range(0,100) < mySoftChance)
        {
            // Soft damage raises the running total by its percentage after any crit, so the two
            // multiply when both trigger.
            calcDamage += calcDamage*(CalcSoftDamage/100f); // SOFT DAMAGE HITTED!
            calcEleDamage += calcEleDamage *(CalcSoftDamage/100f);
        }

        // The float overload of Random.Range includes both ends, so the final value lies between
        // 90% and 110% of the total before it is truncated to an int.
        calcDamage = UnityEngine.Random.Range(calcDamage*0.9f,calcDamage*1.1f); //range
         calcEleDamage = UnityEngine.Random.Range(calcEleDamage*0.9f,calcEleDamage*1.1f); //range

        CalculatedDamageData result = new CalculatedDamageData()
        {
            damage = (int)calcDamage,
            eleDamage = (int)calcEleDamage,
            defDown = 0,
            resisDown = 0,
            isCrit = isCrit,
            weaponLevel = GetChosenWeapon().upgradeLevel,
            critDamage = (int)critDamageAmount,
            dmgToBosses = CalcDmgToBosses,
            dmgToMonsters = CalcDmgToMonsters
        };

        return result;
    }

    /// <summary>
    /// Color's components are given on a 0–255 scale and divided by 255 to reach the 0–1 range
    /// Unity uses; any other shell type gives white.
    /// </summary>
    public static Color GetShellTypeColor(string shellType)
    {
        switch(shellType)
        {
            case "C": //Bronze
            return new Color(113, 45, 0, 255)/255;
            case "B": //Silver
            return new Color(202,66,0,255)/255;
            case "A": //Gold
            return new Color(144,158,0,255)/255;
            case "S": // Platinum
            return new Color(91,255,0,255)/255;
            default :
            return Color.white;
        }
    }
    
    public static WeaponData GetWeaponByID(int id)
    {
        return wd.Find(weapon => weapon.id == id);
    }

    public static int GetSelectedEQID()
    {
        return SelectedEQID;
    }
    public static void SetSelectedEQID(int eqID)
    {
        SelectedEQID = eqID;
    }

    public static SpecialistData GetSpecialistByID(int id)
    {
        return SD.Find(specialist => specialist.id == id);
    }

   
    public static int GetSelectedSPID()
    {
        return SelectedSPID;
    }
    public static void SetSelectedSPID(int SPID)
    {
        SelectedSPID = SPID;
    }


    
    /// <summary>
    /// The integer roll 0–99 lands in these bands: rarities 1, 2 and 3 get 20% each, 4 gets 15%, 5
    /// gets 10%, 6 gets 7%, 7 gets 3%, 8 and 9 get 2% each, and 10 gets 1%.
    /// </summary>
    public static int GetRandomRarity()
    {
        float rand = UnityEngine.Random.Range(0,100);
        
        if(rand >= 0 && rand < 40)
        {
            if(rand >= 0 && rand < 20) return 1;
            if(rand >= 20 && rand < 40) return 2; 
        }
        else if(rand >= 40 && rand < 75)
        {
            if(rand >= 40 && rand < 60) return 3;
            if(rand >= 60&& rand < 75) return 4; 
        }
        else if(rand >= 75 && rand < 92)
        {
            if(rand >= 75 && rand < 85) return 5;
            if(rand >= 85 && rand < 92) return 6; 
        }else if(rand >= 92 && rand < 97)
        {
            if(rand >= 92 && rand < 95) return 7;
            if(rand >= 95 && rand < 97) return 8; 
        }else if(rand >= 97 && rand < 99)
        {
            return 9;
        }else if(rand >= 99)
        {
            return 10;
        }

        return 0;
    }
    
    public static string GetVersion()
    {
        return version;
    }


    /// <summary>
    /// Rebuilds the three JSON strings from the live lists, deletes the old save, then writes the
    /// updated record with the chosen ids. It also recalculates stats. This needs sd and sc from
    /// InitialLoadSavingSystem.
    /// </summary>
    public void Save()
    {
        makeWeaponJsonFromWeaponList();
        makeSpecialistJsonFromSpecialistList();
        makeMaterialJsonFromMaterialList();

        sc.DeleteGame();

        sd.sdJsonWeapon = jsonWeapon;
        sd.sdJsonSpecialist = jsonSpecialist;
        sd.sdJsonMaterials = jsonMaterials;
        sd.chosenSpecialist = ChosenSpecialistId;
        sd.chosenWeapon = ChosenWeaponId;

        sc.SaveGame(sd);

        CalculateStats();
    }

    public void DeleteSavedData()
    {
        sc.DeleteGame();
    }


    // Update is called once per frame
    void Update()
    {
        // GetKey is true on each frame the key is held, so holding Escape quits immediately.
        if(Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }

        // The save is wiped only after X is held for more than 3 continuous seconds; releasing X
        // resets the timer.
        if(Input.GetKey(KeyCode.X))
        {
            deletingDataTimer += Time.deltaTime;
            if(deletingDataTimer > 3f)
            {
                DeleteSavedData();
                Application.Quit();
            }
            
        }else{
            deletingDataTimer = 0f;
        }

        // On pressing B, each weapon's damage is overwritten with the base value that
        // WeaponDictionary gives for its icon name and rarity.
        if(Input.GetKeyDown(KeyCode.B))
        {
            foreach (WeaponData weaponData in wd)
            {
                var baseStats = new WeaponDictionary().GetWeaponBaseStatsByName(weaponData.iconNameRsrc, weaponData.rarityLevel);
                weaponData.dmg = baseStats.dmg;
                Debug.Log(baseStats.dmg);
            }
        }
    }
}
