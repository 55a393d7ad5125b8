/*
 * Checks the rolls that build reward bows and their shell options, and the outcome of
 * FinishRaidSystem.FinishRaid when a raid is won or lost. The dictionary and shell tests build
 * objects directly, some under a fixed random seed. The raid tests boot a fresh game, enter the
 * raid and call FinishRaid themselves, then advance one frame so that the scene change back to the
 * main menu takes place.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RewardTests
{
    [Fact]
    public void WeaponDictionaryGivesBowDamageByRarity()
    {
        WeaponData bow = new WeaponDictionary().GetWeaponBaseStatsByName("bow1", 3);
        // Rarity 3 gives 100 + 20 × 3 = 160 damage.
        Assert.Equal(160, bow.dmg);
        Assert.Equal(3, bow.rarityLevel);
        Assert.Equal("No shell", bow.shellType);

        WeaponData rolled = new WeaponDictionary().GetWeaponBaseStatsByName("bow1");
        // Without a rarity argument a rarity is rolled, and the damage follows the same formula.
        Assert.Equal(100 + 20 * rolled.rarityLevel, rolled.dmg);
    }

    [Fact]
    public void ShellMakerGivesDistinctGradedOptionsByRarity()
    {
        // Options with these names carry flat values; every other name must be marked as a
        // percent.
        string[] flat = { "Enhanced Base Damage", "Hit rate", "Increase SL Damage", "Increase overall SL points" };
        Random.InitState(3);
        // Rarity 0 gives 1 + 0 / 2 = 1 option.
        Assert.Single(new ShellMaker().makeShell(new WeaponData { rarityLevel = 0 }).shellOptions);
        for (int i = 0; i < 50; i++)
        {
            WeaponData bow = new ShellMaker().makeShell(new WeaponData { rarityLevel = 10, shellType = "No shell" });
            Assert.NotEqual("No shell", bow.shellType);
            // Rarity 10 gives 1 + 10 / 2 = 6 options, and no option name is used twice.
            Assert.Equal(6, bow.shellOptions.Select(o => o.optionName).Distinct().Count());
            Assert.All(bow.shellOptions, o => Assert.Contains(o.optionType, new[] { "C", "B", "A", "S" }));
            Assert.All(bow.shellOptions, o => Assert.Equal(!flat.Contains(o.optionName), o.isPercent));
        }
    }

    static FinishRaidSystem EnterRaid()
    {
        Play.Fresh();
        Play.Boot();
        Play.Do("click Raid", "wait 0.02");
        // Both flags are set by hand so that the tests can see FinishRaid clear them.
        MAIN_VAR.isUsingSkill = true;
        MAIN_VAR.BoostSpeed = 1f;
        return Play.Find<FinishRaidSystem>("LevelManager");
    }

    [Fact]
    public void WonRaidGivesBowAndMaterialsRaisedByGainingAndReturnsToMenu()
    {
        FinishRaidSystem finish = EnterRaid();
        MAIN_VAR.CalcGoldGaining = 50;
        MAIN_VAR.CalcMatsGaining = 20;
        finish.FinishRaid(true);
        Engine.Frame();

        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.False(MAIN_VAR.isUsingSkill);
        Assert.Equal(0f, MAIN_VAR.BoostSpeed);
        WeaponData reward = MAIN_VAR.wd.Last();
        Assert.Equal(3, reward.id);
        Assert.Equal(1 + reward.rarityLevel / 2, reward.shellOptions.Count);
        // 150,000 with 50% gold gaining means a base of 100,000.
        Assert.Equal(150000, MAIN_VAR.GetAmountOfMaterial("gold"));
        // 12 with 20% materials gaining means a base of 10 before the increase.
        Assert.Equal(12, MAIN_VAR.GetAmountOfMaterial("cella"));
        Assert.Equal(12, MAIN_VAR.GetAmountOfMaterial("dragon gem"));
        Assert.Equal(10, MAIN_VAR.MD.Count);
    }

    [Fact]
    public void LostRaidGivesNothingAndReturnsToMenu()
    {
        FinishRaidSystem finish = EnterRaid();
        finish.FinishRaid(false);
        Engine.Frame();

        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.False(MAIN_VAR.isUsingSkill);
        Assert.Equal(2, MAIN_VAR.wd.Count);
        Assert.Empty(MAIN_VAR.MD);
    }
}
