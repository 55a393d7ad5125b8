/*
 * Ends a raid. It clears MAIN_VAR's skill and boost state, grants a reward on a win, then loads
 * MainMenu. The reward is a new shelled bow, gold, and ten of each non-gold upgrade material, each
 * amount raised by MAIN_VAR's gain percentages.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinishRaidSystem : MonoBehaviour
{
    public DataBaseOfMaterialsForUpgrade DBOM;

    public void FinishRaid(bool won)
    {
        // the skills' coroutines die with the scene
        MAIN_VAR.isUsingSkill = false;
        MAIN_VAR.BoostSpeed = 0f;
        MAIN_VAR.BoostAttackSpeed = 0f;

        if (won)
        {
            GiveReward();
        }

        Debug.Log("RAID::Finished: " + (won ? "won" : "lost"));
        SceneManager.LoadScene("MainMenu");
    }

    void GiveReward()
    {
        WeaponData reward = new ShellMaker().makeShell(new WeaponDictionary().GetWeaponBaseStatsByName("bow1"));
        reward.id = 1;
        foreach (WeaponData weapon in MAIN_VAR.wd)
        {
            // The id ends one past the largest existing id, or 1 when there are none: ids 1 and 4
            // give 5.
            if (weapon.id >= reward.id)
            {
                reward.id = weapon.id + 1;
            }
        }
        MAIN_VAR.AddNewWeapon(reward);

        // A gold gain of 20 gives 100000 × 1.2 = 120000; the cast drops any fraction.
        MAIN_VAR.AddAmountOfMaterial("gold", (int)(100000 * (1 + MAIN_VAR.CalcGoldGaining / 100f)));

        // every other material that the upgrade tables name
        List<string> names = new List<string>();
        for (int level = 1; ; level++)
        {
            List<MaterialData> list = DBOM.SPGetMaterialsList(level);
            list.AddRange(DBOM.EQGetMaterialsList(level));
            // Levels are counted up until one where both the SP and EQ tables list nothing.
            if (list.Count == 0)
            {
                break;
            }
            foreach (MaterialData data in list)
            {
                if (data.name != "gold" && !names.Contains(data.name))
                {
                    names.Add(data.name);
                    // A materials gain of 50 gives 15 of each material.
                    MAIN_VAR.AddAmountOfMaterial(data.name, (int)(10 * (1 + MAIN_VAR.CalcMatsGaining / 100f)));
                }
            }
        }
    }
}
