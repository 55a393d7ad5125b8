/*
 * Rerolls a weapon's shell. It replaces any existing options with 1 + rarity / 2 distinct random
 * options. Each option has a grade letter and a value whose range widens with the grade. The
 * weapon is changed in place and then returned.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShellMaker
{
    // the options that MAIN_VAR.CalculateStats reads
    private string[] optionNames = { "Critical Chance", "Critical Damage", "Enhanced Base Damage", "Hit rate", "Damage to monsters",
        "Damage to bosses", "Gold gaining", "Materials gaining", "Increase SL Damage", "Increase overall SL points" };

    // C (bronze) is the commonest, S (platinum) the rarest
    private string[] grades = { "C", "B", "A", "S" };

    public WeaponData makeShell(WeaponData weapon)
    {
        weapon.shellType = "Weapon shell";
        weapon.shellOptions = new List<Shell>();

        List<string> names = new List<string>(optionNames);
        // Integer division: rarity 3 gives 1 + 1 = 2 options.
        int amount = 1 + weapon.rarityLevel / 2;
        for (int i = 0; i < amount; i++)
        {
            string optionName = names[Random.Range(0, names.Count)];
            // Removing the drawn name keeps any option from appearing twice on one weapon.
            names.Remove(optionName);

            int roll = Random.Range(0, 100);
            // A roll of 0 to 99 gives 50% C, 30% B, 15% A and 5% S.
            int grade = roll < 50 ? 0 : roll < 80 ? 1 : roll < 95 ? 2 : 3;
            int max = (grade + 1) * 5;

            weapon.shellOptions.Add(new Shell
            {
                optionType = grades[grade],
                optionName = optionName,
                value = Random.Range(-max / 2, max + 1),
                isPercent = optionName != "Enhanced Base Damage" && optionName != "Hit rate" && !optionName.Contains("SL")
            });
        }
        return weapon;
    }
}
