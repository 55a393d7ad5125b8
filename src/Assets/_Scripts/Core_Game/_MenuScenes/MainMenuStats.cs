/*
 * Fills the main menu's stat texts from the values MAIN_VAR computes for the chosen weapon and the
 * chosen specialist. Start hides the canvas and schedules RefreshUI to run after 0.1 seconds and
 * then once a second. Each run rewrites the texts and only then shows the canvas, so the canvas
 * first appears with its texts already set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuStats : MonoBehaviour
{

    public Canvas MainCanvas;

    public Text UILevel,
                UIHitPoints,
                UIMainWeapon,
                UIArmor,
                UIFairy,
                UIElementalDmg,
                UISoftDmg,
                UIResFire,
                UIResWater,
                UIResLight,
                UIResShadow,
                UISPFullName,
                UISPPerfection,
                UISPDmg,
                UISPDef,
                UISPEle,
                UISPHP,
                UISPResFire,
                UISPResWater,
                UISPResLight,
                UISPResShadow;

    // Use this for initialization
    void Start()
    {
        MainCanvas.enabled = false;
        // RefreshUI is invoked by its name as a string, so renaming the method stops the refresh
        // without a compile error.
        InvokeRepeating("RefreshUI", 0.1f, 1.0f);
    }

    public void RefreshUI()
    {
        UILevel.text = "";

        UIHitPoints.text = string.Format("Hitpoints: {0}", MAIN_VAR.CalcMaxHP);

        WeaponData weaponData = MAIN_VAR.GetChosenWeapon();
        string weaponName = string.Format("{0} {1} +{2}", MAIN_VAR.GetRarityName(weaponData.rarityLevel), weaponData.name, weaponData.upgradeLevel);
        string damageAndHitRate = string.Format("{0} - {1} , hit rate: {2}", MAIN_VAR.CalcMainDMGMin, MAIN_VAR.CalcMainDMGMax, MAIN_VAR.CalcMainHitRate);
        string critical = string.Format("{0}% to deal {1}% critical damage", MAIN_VAR.CalcMainCritChance, MAIN_VAR.CalcMainCritDmg);
        // The weapon block has three lines: the name with rarity and upgrade, the damage range
        // with hit rate, and the critical chance with critical damage.
        UIMainWeapon.text = weaponName + "\n" + damageAndHitRate + "\n" + critical;

        UIElementalDmg.text = string.Format("Elemental damage: {0}", MAIN_VAR.CalcElementalDamage);
        UISoftDmg.text = string.Format("{0}% to deal {1}% soft damage", MAIN_VAR.CalcSoftChance, MAIN_VAR.CalcSoftDamage);
        UIResFire.text = string.Format("{0}%", MAIN_VAR.CalcResFire);
        UIResWater.text = string.Format("{0}%", MAIN_VAR.CalcResWater);
        UIResLight.text = string.Format("{0}%", MAIN_VAR.CalcResLight);
        UIResShadow.text = string.Format("{0}%", MAIN_VAR.CalcResShadow);

        SpecialistData spData = MAIN_VAR.GetChosenSpecialist();
        UISPFullName.text = string.Format("{0} +{1}", spData.name, spData.upgrade);
        UISPPerfection.text = string.Format("Perfection: {0}", spData.perfection);
        // Each specialist row shows the value on one line and the matching P-prefixed field of the
        // specialist in parentheses below it, so 120 and 15 give "120" then "(+15)".
        UISPDmg.text  = string.Format("{0}\n(+{1})", MAIN_VAR.CalcSLDmg,spData.PDamage);
        UISPDef.text  = string.Format("{0}\n(+{1})", MAIN_VAR.CalcSLDef,spData.PDefence);
        UISPEle.text  = string.Format("{0}\n(+{1})", MAIN_VAR.CalcSLEle,spData.PElement);
        UISPHP.text   = string.Format("{0}\n(+{1})", MAIN_VAR.CalcSLEnergy,spData.PEnergy);
        // The resistance rows take their base value straight from the specialist data instead of
        // from a MAIN_VAR calculation.
        UISPResFire.text   = string.Format("{0}\n(+{1})", spData.resFire,spData.PFire);
        UISPResWater.text  = string.Format("{0}\n(+{1})", spData.resWater,spData.PWater);
        UISPResLight.text  = string.Format("{0}\n(+{1})", spData.resLight,spData.PLight);
        UISPResShadow.text = string.Format("{0}\n(+{1})", spData.resShadow,spData.PShadow);

        MainCanvas.enabled = true;
    }
    

}
