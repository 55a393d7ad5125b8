/*
 * Drives the menu scenes through Play.Do commands such as click, hover, scroll and wait. It checks
 * the texts, colours and enabled flags of objects found by name, and the MAIN_VAR state that the
 * buttons change. The Menus helper boots a fresh game and can open one scene first. Most tests
 * then act on the two starting bows and the Ranger specialist. The cases cover the stat panels,
 * camera zoom, scene buttons, bow and specialist lists with selection and equipping, tooltips,
 * deleting, betting, upgrading against material costs, and actions that must be refused.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Byte RGBA values divided by 255 give the highlight colour in the 0–1 range; the asserts
    /// compare it by exact equality, so the highlight must be built the same way.
    /// </summary>
    static readonly Color Selected = new Color(50, 0, 255, 255) / 255;

    /// <summary>
    /// Every menu test starts here with reset statics, a new save folder and the random seed fixed
    /// at 7, so rolls such as Bet and Delete repeat from run to run.
    /// </summary>
    static void Menus(string scene = null)
    {
        Play.Fresh();
        Play.Boot();
        Play.Do("wait 0.2");
        // The scene name is also the button's object name; the second 0.2 s wait lets the new
        // scene build its lists before the test reads them.
        if (scene != null) Play.Do("click " + scene, "wait 0.2");
    }

    [Fact]
    public void MainMenuAndSpecialistPanelsShowStats()
    {
        Menus();
        Play.Do("wait 1");

        Assert.True(Play.Find<Canvas>("Canvas").enabled);
        Assert.Equal("Hitpoints: 200", Play.Texts("UIHitPoints")[0]);
        // The 184 - 225 range equals 205 × 0.9 and 205 × 1.1 truncated, 205 being the boot damage
        // total checked in MainVarTests.
        Assert.Equal("Casual Beginner's Bow +0\n184 - 225 , hit rate: 75\n15% to deal 130% critical damage", Play.Texts("UIMainWeapon")[0]);
        Assert.Equal("13%", Play.Texts("UIResWater")[0]);

        Play.Do("click Specialists", "wait 0.2");
        Assert.Equal("Ranger +0", Play.Texts("UISPFullName")[0]);
        // The specialist panel shows the same 13 water resistance as the main menu, with the
        // upgrade bonus on a second line.
        Assert.Equal("13\n(+0)", Play.Texts("UISPResWater")[0]);
    }

    [Fact]
    public void WheelZoomsCameraWithinLimits()
    {
        Menus();
        Play.Do("scroll 2");
        Assert.Equal(4f, Play.Find<Camera>("Main Camera").orthographicSize);
        // Scroll amounts far past the limits show the clamping: the size stops at 2 going in and
        // at 10 going out.
        Play.Do("scroll 100");
        Assert.Equal(2f, Play.Find<Camera>("Main Camera").orthographicSize);
        Play.Do("scroll -100");
        Assert.Equal(10f, Play.Find<Camera>("Main Camera").orthographicSize);
    }

    [Fact]
    public void ButtonsChangeScenes()
    {
        Menus("Equipment");
        Assert.Equal("Equipment", Engine.ActiveScene);
        Play.Do("click Back");
        Assert.Equal("MainMenu", Engine.ActiveScene);
        // Calling ChangeScene directly shows that index 3 maps to the Specialists scene; the frame
        // lets the load take effect.
        Play.Find<UI>("UI").ChangeScene(3);
        Engine.Frame();
        Assert.Equal("Specialists", Engine.ActiveScene);
        Play.Do("click Back", "click Raid");
        // Clicking Raid sets the level type before the MainGame scene loads.
        Assert.Equal("CubeSlime", MAIN_VAR.levelType);
        Assert.Equal("MainGame", Engine.ActiveScene);
    }

    [Fact]
    public void BowListMarksEquippedAndHighlightsSelected()
    {
        Menus("Equipment");
        Assert.Equal(new[] { "Casual Beginner's Bow +0", "Phenomenal Beginner's Bow +0" }, Play.Texts("Name"));
        // The first mark shows because bow 1 is equipped at boot; the marks are read in
        // Engine.Objects order, the same order as the list items.
        Assert.Equal(new[] { true, false }, Engine.Objects.Where(go => go.name == "Equipped").Select(go => go.GetComponent<Image>().enabled));

        Play.Do("click EQItem 2");
        Assert.Equal(2, MAIN_VAR.GetSelectedEQID());
        // Find with n = 2 picks the second object of that name in Engine.Objects, here the second
        // list item, the one just clicked.
        Assert.Equal(Selected, Play.Find<Image>("EQItem(Clone)", 2).color);
        Assert.NotEqual(Selected, Play.Find<Image>("EQItem(Clone)", 1).color);
    }

    [Fact]
    public void HoverShowsBowTooltipAndShellTooltip()
    {
        Menus("Equipment");
        Assert.False(Play.Find<Image>("ShowPanel").enabled);
        Play.Do("hover EQItem 2");
        Assert.True(Play.Find<Image>("ShowPanel").enabled);
        Assert.Equal(new[] { "Phenomenal Beginner's Bow +0\nBase damage: 100\nHit rate: 70", "No shell" }, Play.Texts("Tooltip(Clone)"));
        // A bare hover points at nothing, which closes the panel and removes every tooltip clone
        // within 0.1 s.
        Play.Do("hover", "wait 0.1");
        Assert.False(Play.Find<Image>("ShowPanel").enabled);
        Assert.Empty(Play.Texts("Tooltip(Clone)"));

        MAIN_VAR.GetChosenWeapon().shellType = "Weapon shell";
        MAIN_VAR.GetChosenWeapon().shellOptions.Add(new Shell { optionType = "S", optionName = "Critical Chance", value = 4, isPercent = true });
        MAIN_VAR.GetChosenWeapon().shellOptions.Add(new Shell { optionType = "C", optionName = "Hit rate", value = -2 });
        Play.Do("click Back", "hover ShellInfo");
        Assert.Equal(new[] { "Weapon shell", "[S] Critical Chance: 4%", "[C] Hit rate: -2" }, Play.Texts("ShellOption(Clone)"));
        Assert.Equal(MAIN_VAR.GetShellTypeColor("S"), Play.Find<Text>("ShellOption(Clone)", 2).color);
        // The negative Hit rate value is shown in red instead of its type colour, while the
        // positive S option above keeps the S colour.
        Assert.Equal(Color.red, Play.Find<Text>("ShellOption(Clone)", 3).color);
        Play.Do("hover");
        // The hover panel is ShellInfo's only child; Single throws if more are added, so a layout
        // change would fail here.
        Assert.False(Play.Find("ShellInfo").transform.Cast<Transform>().Single().gameObject.activeSelf);
    }

    [Fact]
    public void EquipSelectedBowMovesTheMark()
    {
        Menus("Equipment");
        Play.Do("click EQItem 2", "click Equip", "wait 0.1");
        Assert.Equal(2, MAIN_VAR.ChosenWeaponId);
        Assert.True(Play.Find<Image>("Equipped", 2).enabled);
        Assert.False(Play.Find<Image>("Equipped", 1).enabled);
    }

    [Fact]
    public void DeleteSelectedBowGivesCella()
    {
        Menus("Equipment");
        Play.Do("click EQItem 2", "click Delete", "wait 0.1");
        Assert.Equal(new[] { 1 }, MAIN_VAR.wd.Select(w => w.id));
        // Deleting the selected bow is expected to pay a random 25–50 cella.
        Assert.InRange(MAIN_VAR.GetAmountOfMaterial("cella"), 25, 50);
        // The selection is cleared to -1 after deleting, so later actions do not act on an id that
        // no longer exists.
        Assert.Equal(-1, MAIN_VAR.GetSelectedEQID());
        Assert.Single(Play.Texts("Name"));
    }

    [Fact]
    public void BetLosesOrRerollsTheSelectedBow()
    {
        Menus("Equipment");
        int lost = 0, rerolled = 0;
        // Thirty bets on a fixed seed must include at least one loss and one reroll, so both
        // branches run in every test run.
        for (int id = 10; id < 40; id++)
        {
            MAIN_VAR.AddNewWeapon(new WeaponDictionary().GetWeaponBaseStatsByName("bow1", 0));
            // Each added bow is given a known id by hand, so the loop can select it and look it up
            // after the bet.
            MAIN_VAR.wd.Last().id = id;
            MAIN_VAR.SetSelectedEQID(id);
            Play.Do("click Bet");
            WeaponData bow = MAIN_VAR.GetWeaponByID(id);
            if (bow == null)
            {
                lost++;
                continue;
            }
            rerolled++;
            Assert.Equal(100 + 20 * bow.rarityLevel, bow.dmg);
            // Integer division gives the shell count, so rarity 5 yields 3 options and rarity 4
            // also yields 3.
            Assert.Equal(1 + bow.rarityLevel / 2, bow.shellOptions.Count);
        }
        Assert.True(lost > 0 && rerolled > 0);
        // The list holds the two starting bows plus each surviving reroll; lost bows are gone from
        // it.
        Assert.Equal(2 + rerolled, Play.Texts("Name").Length);
    }

    [Fact]
    public void UpgradePanelShowsNeededAgainstOwnedMaterials()
    {
        Menus("Equipment");
        Assert.Empty(Play.Texts("Need"));
        MAIN_VAR.AddAmountOfMaterial("cella", 30);
        Play.Do("click EQItem 1", "wait 0.1");

        // Needs are listed as gold, cella and soul gem, in that order, matching the order of the
        // consumption check below.
        Assert.Equal(new[] { "100,000", "20", "1" }, Play.Texts("Need"));
        Assert.Equal(new[] { "0", "30", "0" }, Play.Texts("Have"));
        // Each owned amount is red when it is below the need and green when it covers it, so 30
        // cella against 20 shows green.
        Assert.Equal(new[] { Color.red, Color.green, Color.red }, Engine.Objects.Where(go => go.name == "Have").Select(go => go.GetComponent<Text>().color));
        Assert.Equal("Success: 100%\nFailure: 0%", Play.Texts("Chances")[0]);
    }

    [Fact]
    public void UpgradeBowAndSpecialistConsumesMaterials()
    {
        Menus("Equipment");
        MAIN_VAR.AddAmountOfMaterial("gold", 300000);
        MAIN_VAR.AddAmountOfMaterial("cella", 20);
        MAIN_VAR.AddAmountOfMaterial("soul gem", 1);
        Play.Do("click EQItem 1", "click Upgrade", "wait 0.1");

        Assert.Equal(1, MAIN_VAR.GetWeaponByID(1).upgradeLevel);
        // 300,000 gold minus the 100,000 cost leaves 200,000, and the exact 20 cella and 1 soul
        // gem drop to zero.
        Assert.Equal(new[] { 200000, 0, 0 }, new[] { "gold", "cella", "soul gem" }.Select(MAIN_VAR.GetAmountOfMaterial));
        Assert.Equal("Casual Beginner's Bow +1", Play.Texts("Name")[0]);
        // Right after a successful upgrade the button is locked, and within 2 s it is usable
        // again.
        Assert.False(Play.Find<Button>("Upgrade").interactable);
        Play.Do("wait 2");
        Assert.True(Play.Find<Button>("Upgrade").interactable);

        MAIN_VAR.AddAmountOfMaterial("angel's feather", 3);
        MAIN_VAR.AddAmountOfMaterial("full moon", 1);
        MAIN_VAR.AddAmountOfMaterial("green shining soul", 2);
        Play.Do("click Back", "click Specialists", "wait 0.1", "click SPItem", "click Upgrade", "wait 0.1");
        Assert.Equal(1, MAIN_VAR.GetChosenSpecialist().upgrade);
        // The specialist upgrade uses up the remaining 200,000 gold, which leaves exactly zero.
        Assert.Equal(0, MAIN_VAR.GetAmountOfMaterial("gold"));
        Assert.Equal("Ranger +1", Play.Texts("Name")[0]);
    }

    [Fact]
    public void SpecialistListSelectsAndEquips()
    {
        Play.Fresh();
        Play.Boot();
        // The second specialist is added straight to SD before the list opens, so the list is
        // built with both entries.
        MAIN_VAR.SD.Add(new SpecialistData { id = 2, name = "Ranger", upgrade = 4, iconNameRsrc = "ranger_idle" });
        Play.Do("click Specialists", "wait 0.2");
        Assert.Equal(new[] { "Ranger +0", "Ranger +4" }, Play.Texts("Name"));

        Play.Do("click SPItem 2");
        Assert.Equal(Selected, Play.Find<Image>("SPItem(Clone)", 2).color);
        Play.Do("click Equip", "wait 1.1");
        Assert.Equal(2, MAIN_VAR.ChosenSpecialistId);
        Assert.True(Play.Find<Image>("Equipped", 2).enabled);
        Assert.Equal("Ranger +4", Play.Texts("UISPFullName")[0]);
    }

    [Fact]
    public void RefusedActionsChangeNothing()
    {
        Menus("Equipment");
        // With nothing selected, Equip and Delete change nothing and bow 1 stays equipped.
        Play.Do("click Equip", "click Delete");
        Assert.Equal(1, MAIN_VAR.ChosenWeaponId);
        // With the equipped bow selected, Delete is refused, Bet is refused with no materials, and
        // Upgrade is refused with no gold.
        Play.Do("click EQItem 1", "click Delete", "click Bet", "click Upgrade", "wait 0.1");
        Assert.Equal(2, MAIN_VAR.wd.Count);
        Assert.Equal(200, MAIN_VAR.GetWeaponByID(1).dmg);
        Assert.Empty(MAIN_VAR.GetWeaponByID(1).shellOptions);
        Assert.Empty(MAIN_VAR.MD);
        Assert.Equal(0, MAIN_VAR.GetWeaponByID(1).upgradeLevel);
        // A refused upgrade does not start the lock that a successful one does.
        Assert.True(Play.Find<Button>("Upgrade").interactable);

        MAIN_VAR.AddAmountOfMaterial("gold", 100000);
        Play.Do("click Upgrade");
        // 100,000 gold alone is not enough while the cella and soul gem are missing, and no gold
        // is taken on refusal.
        Assert.Equal(100000, MAIN_VAR.GetAmountOfMaterial("gold"));
        Assert.Equal(0, MAIN_VAR.GetWeaponByID(1).upgradeLevel);
    }
}
