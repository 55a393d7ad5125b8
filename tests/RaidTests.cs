/*
 * Plays the raid scene from the main menu with the pointer fixed at one point, so the Ranger's
 * arrows fly toward the boss or away from it. It checks movement, arrows and damage numbers,
 * health bars, skills and cooldowns, and the boss's shots, phases and slime parts. It also checks
 * meteors, winning and losing, and the damage formulas of MonsterEngine.TakenDamage and
 * Stats.TakeDamage. Each test starts with Raid, which resets and boots a fresh game, and some call
 * Raid again for a second setup. Time passes only through wait and hold commands, so positions and
 * HP are read at known game times.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaidTests
{
    // Into the raid from the main menu, the pointer at x, y (the boss stands at 0, 4, the
    // Ranger at 0, -4).
    static void Raid(float x, float y)
    {
        Play.Fresh();
        Play.Boot();
        Play.Do("wait 0.2", "click Raid", "mouse " + x + " " + y);
    }

    /// <summary>
    /// The boss is looked up again on each use, because a second Raid call builds a new scene.
    /// </summary>
    static MonsterStats Boss { get { return Play.Find<MonsterStats>("boss_cube"); } }

    static int Count(string name) { return Engine.Objects.Count(go => go.name == name); }

    [Fact]
    public void KeysMoveTheRanger()
    {
        Raid(0, 4);
        Play.Do("hold D 1", "hold W 0.5");
        Vector3 at = Play.Find("Player").transform.position;
        // From the start at 0, -4, ending near 2, -3 after 1 s of D and 0.5 s of W implies about 2
        // units per second on each axis.
        Assert.InRange(at.x, 1.9f, 2.1f);
        Assert.InRange(at.y, -3.1f, -2.9f);
    }

    [Fact]
    public void ArrowsFlyToPointerHitMonstersShowDamageAndVanish()
    {
        Raid(0, 4);
        Play.Do("wait 1.7");
        Assert.InRange(Boss.hp, 1, 2999);
        Text number = Play.Find<Text>("DamageNumber(Clone)");
        // Damage numbers are parented under the LevelManager object, not under the monster hit.
        Assert.Equal("LevelManager", Play.Find("DamageNumber(Clone)").transform.parent.name);
        // The boss starts at 3000 HP, so the shown number equals the total damage only if a single
        // arrow has landed by 1.7 s.
        Assert.Equal(3000 - Boss.hp, int.Parse(number.text));
        float y = number.transform.position.y;
        Play.Do("wait 0.1");
        // The number drifts upward over time, so its y rises over 0.1 s.
        Assert.True(number.transform.position.y > y);

        Raid(0, -10);
        Play.Do("wait 5");
        Assert.Equal(3000, Boss.hp);
        // With the pointer at 0, -10, no arrow reaches the boss, and after 5 s only 3 or 4 arrows
        // remain, all below the Ranger; older ones are gone.
        Assert.InRange(Count("Arrow(Clone)"), 3, 4);
        Assert.All(Engine.Objects.Where(go => go.name == "Arrow(Clone)"), go => Assert.True(go.transform.position.y < -4));
    }

    [Fact]
    public void HealthBarsFollowHitPoints()
    {
        Raid(0, -10);
        Boss.hp = 2100;
        Play.Find<MonsterStats>("slime").hp = 250;
        Play.Do("wait 0.02");

        // 2100 of 3000 is 70%, so the 80–100 segment is hidden, the 60–80 slider shows 70 and the
        // 40–60 slider is full at 60.
        Assert.False(Play.Find("BossBar").transform.Cast<Transform>().First(t => t.name == "HP80to100").gameObject.activeSelf);
        Assert.Equal(70f, Play.Find<Slider>("HP60to80").value, 3);
        Assert.Equal(60f, Play.Find<Slider>("HP40to60").value);
        Assert.StartsWith("2100/3000 (70", Play.Texts("BossHP")[0]);
        // A 250 HP slime shows a bar scaled to 0.25, which matches the 1000 HP slime seen in the
        // TakenDamage test.
        Assert.Equal(0.25f, Play.Find("HealthBar").transform.localScale.x);
    }

    [Fact]
    public void SkillsFireOnKeysWithCooldownsAndOneAtATime()
    {
        Raid(0, -10);
        SkillCooldown cooldown = Play.Find<SkillCooldown>("Bow");
        // Both keys are pressed in one frame: only skill one starts, and skill two's timer stays
        // at zero.
        Play.Do("key Alpha1", "key Alpha2");
        Assert.True(MAIN_VAR.isUsingSkill);
        Assert.True(cooldown.timer1 > 4.9f);
        Assert.True(cooldown.timer2 <= 0);
        // The cooldown text shows one decimal place, so a fresh five-second cooldown reads 5.0.
        Assert.Equal("5.0", Play.Find<Text>("Cooldown", 1).text);
        Assert.Equal(Color.gray, Play.Find<Image>("SkillOne").color);

        Play.Do("wait 0.5");
        Assert.False(MAIN_VAR.isUsingSkill);
        // Skill one's arrow is the one scaled to 0.7; the plain arrows have other scales.
        Assert.Contains(Engine.Objects, go => go.name == "Arrow(Clone)" && go.transform.localScale.x == 0.7f);
        Play.Do("key Alpha1");
        // Pressing skill one again during its cooldown does not start it.
        Assert.False(MAIN_VAR.isUsingSkill);

        int arrows = Count("Arrow(Clone)");
        Play.Do("key Alpha2", "wait 0.6");
        // Skill two adds six arrows within 0.6 s while its own cooldown text turns on.
        Assert.Equal(arrows + 6, Count("Arrow(Clone)"));
        Assert.True(Play.Find<Text>("Cooldown", 2).enabled);

        Play.Do("key Alpha3", "wait 0.6");
        Assert.Equal(1f, MAIN_VAR.BoostSpeed);
        Play.Do("wait 0.3");
        Assert.Equal(3f, MAIN_VAR.CalcSpeed);

        // under 15 attack speed skill two shoots once and frees the Ranger
        Raid(0, -10);
        MAIN_VAR.GetChosenWeapon().hitRate = 0;
        Play.Do("wait 0.4", "key Alpha2", "wait 0.6");
        Assert.False(MAIN_VAR.isUsingSkill);
        Assert.True(Play.Find<Shooting>("Bow").enabled);
    }

    [Fact]
    public void BossShootsThePlayerEverySecond()
    {
        Raid(0, -10);
        // With the boss at 0, 4 and the Ranger at 0, -4 straight below, Atan2(-8, 0) gives -90
        // degrees.
        Assert.Equal(-90f, Play.Find<LookAtPlayer>("BossAim").angle, 1);
        Play.Do("wait 2.9");
        Stats stats = Play.Find<Stats>("Player");
        // In 2.9 s the boss fires twice, each shot taking 8 to 12 HP from 200.
        Assert.InRange(stats.curHP, 200 - 2 * 12, 200 - 2 * 8);
        Assert.Equal(stats.curHP + "/200", Play.Texts("HPText")[0]);
        Assert.Equal(stats.curHP, Play.Find<Slider>("HP").value);
    }

    [Fact]
    public void BossPhasesThrowSlimePartsThatComeBackToHeal()
    {
        Raid(0, -10);
        // 2370 is 79% of 3000, just under the first phase line, which changes the sprite and
        // throws 5 parts.
        Boss.hp = 2370;
        Play.Do("wait 0.02");
        Assert.Equal("boss_cube_2", Play.Find<SpriteRenderer>("boss_cube").sprite.name);
        Assert.Equal(5, Count("SlimePart(Clone)"));
        Boss.hp = 1770;
        Play.Do("wait 0.02");
        Assert.Equal("boss_cube_3", Play.Find<SpriteRenderer>("boss_cube").sprite.name);
        // 1770 is 59%, under the second line: the sprite changes again and 4 more parts make 9.
        Assert.Equal(9, Count("SlimePart(Clone)"));

        Play.Do("wait 1.1");
        GameObject part = Play.Find("SlimePart(Clone)");
        Vector3 boss = Play.Find("boss_cube").transform.position;
        float away = (part.transform.position - boss).magnitude;
        // After 1.1 s the parts turn to follow the boss, and the distance check shows them closing
        // in.
        Assert.True(part.GetComponent<LookAtObject>().enabled);
        Play.Do("wait 0.5");
        Assert.True((part.transform.position - boss).magnitude < away);

        part.transform.position = boss;
        Play.Do("wait 0.04");
        // A part touching the boss heals 300 and is removed, leaving 8.
        Assert.Equal(1770 + 300, Boss.hp);
        Assert.Equal(8, Count("SlimePart(Clone)"));
        Boss.hp = 2990;
        Play.Find("SlimePart(Clone)").transform.position = boss;
        Play.Do("wait 0.04");
        // 2990 plus 300 would be 3290, so the heal is capped at the 3000 maximum.
        Assert.Equal(3000, Boss.hp);
    }

    [Fact]
    public void MeteorsFallAroundThePlayer()
    {
        Raid(0, -10);
        Play.Do("wait 5.2");
        Vector3 player = Play.Find("Player").transform.position;
        Assert.Equal(5, Count("Meteor(Clone)"));
        // By 5.2 s five meteors lie exactly 5 units from the Ranger.
        Assert.All(Engine.Objects.Where(go => go.name == "Meteor(Clone)"), go => Assert.Equal(5f, (go.transform.position - player).magnitude, 3));
        Play.Do("wait 3.5");
        // By 3.5 s later every meteor is gone.
        Assert.Equal(0, Count("Meteor(Clone)"));
    }

    [Fact]
    public void AimingAtTheBossWinsAndAimingAwayLoses()
    {
        Raid(0, 4);
        Play.Do("wait 25");
        Assert.Equal("MainMenu", Engine.ActiveScene);
        // 25 s aimed at the boss is enough to win: a third bow and some gold arrive and the menu
        // returns.
        Assert.Equal(3, MAIN_VAR.wd.Count);
        Assert.True(MAIN_VAR.GetAmountOfMaterial("gold") > 0);

        Raid(0, -10);
        Play.Do("wait 25");
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.Equal(2, MAIN_VAR.wd.Count);
        // Aiming away for 25 s loses the raid, and no bow or material is added.
        Assert.Empty(MAIN_VAR.MD);
    }

    [Fact]
    public void TakenDamageAppliesBonusesCritReductionLevelsDefenceAndFloor()
    {
        Raid(0, -10);
        MonsterEngine boss = Play.Find<MonsterEngine>("boss_cube");
        MonsterEngine slime = Play.Find<MonsterEngine>("slime");
        MonsterStats slimeStats = Play.Find<MonsterStats>("slime");

        boss.TakenDamage(1000, 0, 0, 0, 0, false, 0, 50, 20);
        // The 1000 becomes 1200, 20% more, against the boss, and the boss's 50 is then taken off.
        Assert.Equal(3000 - (1200 - 50), Boss.hp);
        slime.TakenDamage(500, 0, 0, 0, 0, false, 0, 50, 20);
        // Against the slime, 500 becomes 750, 50% more, and 20 is taken off.
        Assert.Equal(1000 - (750 - 20), slimeStats.hp);

        Boss.hp = 3000;
        boss.TakenDamage(1000, 0, 0, 0, 0, true, 300, 0, 0);
        // A crit with 300 takes a further 30 off the hit, besides the boss's 50.
        Assert.Equal(3000 - (1000 - 30 - 50), Boss.hp);

        Boss.hp = 3000;
        boss.TakenDamage(1000, 3, 0, 0, 0, false, 0, 0, 0);
        // A second argument of 3 multiplies the hit by 1.22 before the 50 is taken off.
        Assert.Equal(3000 - ((int)(1000 * 1.22f) - 50), Boss.hp);
        Boss.hp = 3000;
        Boss.defLevel = 2;
        boss.TakenDamage(1000, 0, 0, 0, 0, false, 0, 0, 0);
        // Defence level 2 raises the 50 by 15%, to 57 after the cast.
        Assert.Equal(3000 - (1000 - (int)(50 * 1.15f)), Boss.hp);

        Boss.hp = 3000;
        boss.TakenDamage(10, 0, 0, 0, 0, false, 0, 0, 0);
        // A 10-point hit below the 50 defence still takes 1 to 4 HP instead of nothing.
        Assert.InRange(Boss.hp, 2996, 2999);
    }

    [Fact]
    public void PlayerDefenceByTypeResistancesAndDeathLosesRaid()
    {
        Raid(0, -10);
        Stats stats = Play.Find<Stats>("Player");
        MAIN_VAR.CalcDefMelee = 30;
        MAIN_VAR.CalcDefMagic = 5;

        stats.TakeDamage(50, "Melee", 0, "Fire");
        // 50 melee minus the 30 melee defence takes 20, leaving 180 of 200.
        Assert.Equal(180, stats.curHP);
        stats.TakeDamage(50, "Magic", 0, "Fire");
        // Magic uses its own defence of 5, so 45 is taken, leaving 135.
        Assert.Equal(135, stats.curHP);
        stats.TakeDamage(10, "Melee", 0, "Fire");
        // A melee hit below the 30 defence still takes 1 to 4 HP.
        Assert.InRange(stats.curHP, 131, 134);
        stats.curHP = 135;
        stats.TakeDamage(0, "Ranged", 100, "Water");
        // The 100 water damage loses 13, the water resistance shown in the menus, so 87 is taken.
        Assert.Equal(135 - (100 - 13), stats.curHP);
        Assert.Equal(Color.red, Play.Find<SpriteRenderer>("Player").color);

        stats.TakeDamage(100, "Ranged", 0, "Fire");
        Play.Do("wait 0.02");
        Assert.Equal("MainMenu", Engine.ActiveScene);
        // The last 100 ranged hit takes more than the 48 HP left, and a death returns to the menu
        // with no new bow.
        Assert.Equal(2, MAIN_VAR.wd.Count);
    }
}
