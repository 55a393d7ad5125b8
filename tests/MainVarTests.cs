/*
 * Checks the game state kept in MAIN_VAR's statics across boots. It covers the starting inventory
 * and the first save, the timed save that the next boot reads back, and the fallback to a new game
 * when the save cannot be parsed. It also covers the quit, delete-save and damage-reset keys, and
 * the stat totals built from the bow's shell options and the specialist's levels. Each test first
 * calls Play.Fresh to reset the statics, the engine and the save folder, then Play.Boot.
 * Engine.Run and Engine.Frame then advance game time so that timed and key-driven behaviour can
 * fire.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class MainVarTests
{
    [Fact]
    public void BootWithoutSaveGivesStartingInventorySavesAndOpensMainMenu()
    {
        Play.Fresh();
        Play.Boot();

        Assert.Equal(new[] { 1, 2 }, MAIN_VAR.wd.ConvertAll(w => w.id));
        Assert.Equal("Beginner's Bow", MAIN_VAR.GetChosenWeapon().name);
        Assert.Equal("Ranger", MAIN_VAR.GetChosenSpecialist().name);
        Assert.Equal(205, MAIN_VAR.CalcMainDMG);
        Assert.True(File.Exists(Play.SaveFile));
        Assert.Equal("MainMenu", Engine.ActiveScene);

        // booting again keeps the first MAIN_VAR and drops the new one
        MAIN_VAR first = MAIN_VAR.MV;
        Play.Boot();
        Assert.True(MAIN_VAR.MV != null && MAIN_VAR.MV == first);
    }

    [Fact]
    public void SaveEveryFiveSecondsComesBackOnNextBoot()
    {
        Play.Fresh();
        Play.Boot();
        MAIN_VAR.AddAmountOfMaterial("cella", 7);
        MAIN_VAR.ChosenWeaponId = 2;
        MAIN_VAR.GetWeaponByID(2).upgradeLevel = 3;
        // Five seconds of game time reaches the save interval named in the test, so the changes
        // above are written to the file before the reset below.
        Engine.Run(5f);

        // Passing the current folder keeps the save file, while Fresh still resets every static,
        // so the assertions can only pass if the values were loaded from disk.
        Play.Fresh(Application.persistentDataPath);
        Play.Boot();

        Assert.Equal(7, MAIN_VAR.GetAmountOfMaterial("cella"));
        Assert.Equal(3, MAIN_VAR.GetChosenWeapon().upgradeLevel);
        Assert.Equal(2, MAIN_VAR.wd.Count);
    }

    [Fact]
    public void SaveThatIsNotJsonStartsNewGame()
    {
        Play.Fresh();
        // The save is overwritten before Boot runs, so the load has to fail on unparsable text
        // rather than on a missing file.
        File.WriteAllText(Play.SaveFile, "not json at all");
        Play.Boot();

        Assert.Equal(2, MAIN_VAR.wd.Count);
        Assert.Equal("Ranger", MAIN_VAR.GetChosenSpecialist().name);
        // After the failed load, a new game is written back over the bad text, so the file now
        // begins as a JSON object.
        Assert.StartsWith("{", File.ReadAllText(Play.SaveFile));
    }

    [Fact]
    public void EscQuitsHoldingXThreeSecondsDeletesSaveAndBResetsDamage()
    {
        Play.Fresh();
        Play.Boot();

        Input.Press(KeyCode.B);
        Engine.Frame();
        Input.Release(KeyCode.B);
        // One frame with B held is enough: the bows' damages become 100 and 260, down from the
        // starting 200 of bow 1.
        Assert.Equal(new[] { 100, 260 }, MAIN_VAR.wd.ConvertAll(w => w.dmg));

        Input.Press(KeyCode.X);
        // At 2.5 s of holding X the three-second mark is not reached yet, so the save must still
        // exist and no quit is requested.
        Engine.Run(2.5f);
        Assert.True(File.Exists(Play.SaveFile));
        Assert.False(Application.quitRequested);
        // The extra second passes three seconds of holding, which deletes the save and requests
        // the quit in the same run.
        Engine.Run(1f);
        Assert.False(File.Exists(Play.SaveFile));
        Assert.True(Application.quitRequested);

        Play.Fresh();
        Play.Boot();
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void StatsComeFromBowShellOptionsAndSpecialistLevels()
    {
        Play.Fresh();
        Play.Boot();
        MAIN_VAR.GetChosenWeapon().shellOptions = new List<Shell>
        {
            new Shell { optionType = "A", optionName = "Enhanced Base Damage", value = 10 },
            new Shell { optionType = "C", optionName = "Critical Chance", value = 5, isPercent = true },
            new Shell { optionType = "S", optionName = "Increase SL Damage", value = 10 },
            new Shell { optionType = "B", optionName = "Gold gaining", value = -3, isPercent = true }
        };
        // 0.3 s of game time lets the totals be recalculated from the new shell list before they
        // are read; the same wait follows the later change to the option value.
        Engine.Run(0.3f);

        // SL damage 10: +10 at level 1, +5 for levels 2 to 10, and +10 hit rate at level 10
        Assert.Equal(5 + 200 + 10 + 55, MAIN_VAR.CalcMainDMG);
        Assert.Equal(5 + 70 + 10, MAIN_VAR.CalcMainHitRate);
        // The 20 is the 15% crit chance shown on the main menu plus the 5 from the C option.
        Assert.Equal(20, MAIN_VAR.CalcMainCritChance);
        // The B option's -3 reaches the gold-gaining total unchanged, so negative values are not
        // clamped at zero.
        Assert.Equal(-3, MAIN_VAR.CalcGoldGaining);

        CalculatedDamageData hit = MAIN_VAR.CalculateDamage(1f, 0, 100, 0);
        Assert.True(hit.isCrit);
        Assert.Equal((int)(270 * 1.3f), hit.critDamage);
        // With the 270 total from above, the bounds work out to 558 and 888 after truncation, so
        // both the ±10% spread and the extra 1.3 crit factor must stay inside them.
        Assert.InRange(hit.damage, (int)(270 * 2.3f * 0.9f), (int)(270 * 2.3f * 1.3f * 1.1f));

        // SL damage 50 adds 2 crit chance at 20, 10 crit damage at 40, 200 HP and MP at 50
        MAIN_VAR.GetChosenWeapon().shellOptions[2].value = 50;
        Engine.Run(0.3f);
        Assert.Equal(22, MAIN_VAR.CalcMainCritChance);
        Assert.Equal(140, MAIN_VAR.CalcMainCritDmg);
        Assert.Equal(200 + 200, MAIN_VAR.CalcMaxHP);
        Assert.Equal(70 + 200, MAIN_VAR.CalcMaxMP);
    }
}
