// The example host's scenes, built in code in place of Unity's scene files: objects named and
// wired as the scene files would have them, prefabs kept out of the scene. No game logic here.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Registration order is the build index: Boot 0, MainMenu 1, Equipment 2, Specialists 3,
    /// MainGame 4. The names are the strings the buttons below pass to UI.ChangeScene.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Boot", Boot);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Equipment", Equipment);
        Engine.AddScene("Specialists", Specialists);
        Engine.AddScene("MainGame", MainGame);
    }

    static void Boot()
    {
        // MAIN_VAR and SaveController share one object, the only object in Boot.
        GameObject main = new GameObject("MAIN_VAR");
        main.AddComponent<MAIN_VAR>();
        main.AddComponent<SaveController>();
    }

    static void MainMenu()
    {
        // The main menu is the only scene whose camera gets CameraZoom.
        Camera(true);
        GameObject canvas = Make("Canvas");
        // MainMenuStats and its Canvas sit on one object. Labels then gives each public Text field
        // a child Text named after the field.
        MainMenuStats stats = canvas.AddComponent<MainMenuStats>();
        stats.MainCanvas = canvas.AddComponent<Canvas>();
        Labels(stats, canvas.transform);

        GameObject shellInfo = Make("ShellInfo");
        shellInfo.layer = LayerMask.NameToLayer("UI");
        ShowShellOptions shell = shellInfo.AddComponent<ShowShellOptions>();
        // The panel is a child of ShellInfo, and option rows come from a Text prefab kept out of
        // the scene.
        shell.ShowShellPanel = Make("ShellPanel", shellInfo.transform);
        shell.OptionShellPrefab = TextPrefab("ShellOption");

        // Each button's lambda captures this one UI instance.
        UI ui = Make("UI").AddComponent<UI>();
        Button("Equipment", () => ui.ChangeScene("Equipment"));
        Button("Specialists", () => ui.ChangeScene("Specialists"));
        // The raid name is passed to UI.StartRaid as it stands.
        Button("Raid", () => ui.StartRaid("CubeSlime"));
    }

    static void Equipment()
    {
        UI ui = Menu("EQ");
        GameObject panel = Make("ShowPanel");
        // No field here points to the panel, so its tag is the only handle this scene gives for
        // finding it.
        panel.tag = "ShowPanel";
        panel.AddComponent<Image>();
        panel.AddComponent<OnStartDisableShowEQPanel>();
        // Method groups bind straight to this scene's UI instance.
        Button("Equip", ui.EquipSelectedEQID);
        Button("Delete", ui.DeleteSelectedEQID);
        Button("Bet", ui.BetWeapon);
    }

    static void Specialists()
    {
        UI ui = Menu("SP");
        // As in the main menu, a stats script and its Canvas share one object, whose Text fields
        // Labels fills.
        GameObject canvas = Make("Canvas");
        SPOptionsStats stats = canvas.AddComponent<SPOptionsStats>();
        stats.MainCanvas = canvas.AddComponent<Canvas>();
        Labels(stats, canvas.transform);
        Button("Equip", ui.EquipSelectedSPID);
    }

    // The raid: the Ranger below, the Cube Slime boss above, a plain monster aside.
    static void MainGame()
    {
        Camera(false);
        GameObject levelManager = Make("LevelManager");
        LevelManager manager = levelManager.AddComponent<LevelManager>();
        // FinishRaidSystem gets the DataBaseOfMaterialsForUpgrade on the same LevelManager object;
        // GiveReward walks its tables on a win.
        levelManager.AddComponent<FinishRaidSystem>().DBOM = levelManager.AddComponent<DataBaseOfMaterialsForUpgrade>();
        // One DamageNumber prefab serves both monsters.
        GameObject damageNumber = DamageNumberPrefab();

        // LookAtPlayer finds this object by the Player tag. The start positions give no overlaps.
        // Player and boss are 8 apart, against radii summing to 1.5. The slime at (8, 0) is about
        // 8.9 from the player. So no trigger message comes until something moves.
        GameObject player = Body("Player", "Player", "ranger_idle", new Vector3(0, -4), 0.5f);
        // The Rigidbody2D lets Engine's physics step move the player by its velocity each frame.
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Moving>();
        Stats stats = player.AddComponent<Stats>();
        // Stats gets the LevelManager plus an HP slider and text, both made at the scene root.
        stats.LM = manager;
        stats.sliderHP = Make("HP").AddComponent<Slider>();
        stats.textHP = Label("HPText", null);

        // One arrow prefab, set not to touch the player, is shared by the bow's Shooting and the
        // first two skills.
        GameObject arrow = Projectile("Arrow", false);
        GameObject bow = Make("Bow", player.transform);
        bow.AddComponent<Shooting>().BulletTexture = arrow;
        // One SkillCooldown on the bow is shared by all three skills and, further down, by
        // SkillsCooldownUI, so the bar reads the same component the skills use.
        SkillCooldown cooldown = bow.AddComponent<SkillCooldown>();
        RangerSkillOne one = bow.AddComponent<RangerSkillOne>();
        one.Bullet = arrow;
        one.sc = cooldown;
        RangerSkillTwo two = bow.AddComponent<RangerSkillTwo>();
        two.Bullet = arrow;
        // Skill two's damage and crit bonuses are set here, as the scene file would set them.
        two.SkillDamage = 20;
        two.SkillCritChanceBonus = 5;
        two.SkillCritDmgBonus = 20;
        two.sc = cooldown;
        bow.AddComponent<RangerSkillThree>().sc = cooldown;
        // Aim, a child of the bow, turns toward the mouse each frame.
        Make("Aim", bow.transform).AddComponent<LookAtMouse>();

        GameObject boss = Monster("boss_cube", new Vector3(0, 4), 1f, damageNumber);
        // isBoss is set on this monster only, not on the plain slime below.
        boss.GetComponent<MonsterEngine>().isBoss = true;
        boss.GetComponent<MonsterStats>().SetMonsterStats(3000, 0f, 50, 0, 10, 1f, 10, 0, 10);
        BossHealthBar bar = boss.AddComponent<BossHealthBar>();
        GameObject bossBar = Make("BossBar");
        // Reflection gives each public Slider field of BossHealthBar its own child slider under
        // BossBar, named after the field. Each gets maxValue 100 instead of the default 1, so
        // values up to 100 are not clamped.
        foreach (FieldInfo field in typeof(BossHealthBar).GetFields())
        {
            if (field.FieldType != typeof(Slider)) continue;
            Slider slider = Make(field.Name, bossBar.transform).AddComponent<Slider>();
            slider.maxValue = 100;
            field.SetValue(bar, slider);
        }
        bar.textHP = Label("BossHP", bossBar.transform);
        RaidBossCubeSlimeEngine slime = boss.AddComponent<RaidBossCubeSlimeEngine>();
        slime.PartSlime = SlimePartPrefab();
        slime.BossSprites = new Sprite[5];
        // Sprites boss_cube_1 to boss_cube_5 fill indices 0 to 4.
        for (int i = 0; i < 5; i++) slime.BossSprites[i] = Resources.Load<Sprite>("boss_cube_" + (i + 1));
        GameObject bossSkills = Make("BossSkills", boss.transform);
        // The boss bullets are their own prefab, which does touch the player. BossAim turns toward
        // the Player-tagged object each frame.
        bossSkills.AddComponent<RaidBossCubeSlimeSkills>().BulletTexture = Projectile("BossBullet", true);
        Make("BossAim", bossSkills.transform).AddComponent<LookAtPlayer>();

        GameObject monster = Monster("slime", new Vector3(8, 0), 0.7f, damageNumber);
        monster.GetComponent<MonsterStats>().SetMonsterStats(1000, 1f, 20, 0, 5, 1f, 5, 0, 0);
        monster.AddComponent<MonsterHealthBar>().HealthBar = Make("HealthBar", monster.transform);

        // The meteor prefab has a radius-1 collider. Its Filler child starts with zero width and
        // height, with z kept at 1. The Meteors spawner holds the prefab.
        GameObject meteor = Engine.Prefab("Meteor");
        meteor.AddComponent<Collider2D>().radius = 1f;
        MeteorMechanic mechanic = meteor.AddComponent<MeteorMechanic>();
        mechanic.Filler = Make("Filler", meteor.transform).transform;
        mechanic.Filler.localScale = new Vector3(0, 0, 1);
        Make("Meteors").AddComponent<MeteorsSpawner>().MeteorPrefab = meteor;

        GameObject skillsBar = Make("SkillsBar");
        SkillsImageHolderUI images = skillsBar.AddComponent<SkillsImageHolderUI>();
        images.SkillOne = "ranger_skill1";
        images.SkillTwo = "ranger_skill2";
        images.SkillThree = "ranger_skill3";
        // SkillsCooldownUI gets the icon names holder and the shared cooldown. Through the out
        // parameter it also gets each icon's Cooldown text.
        SkillsCooldownUI skillsUI = skillsBar.AddComponent<SkillsCooldownUI>();
        skillsUI.SIHUI = images;
        skillsUI.sc = cooldown;
        skillsUI.SkillOne = SkillIcon("SkillOne", skillsBar.transform, out skillsUI.skillTxtOne);
        skillsUI.SkillTwo = SkillIcon("SkillTwo", skillsBar.transform, out skillsUI.skillTxtTwo);
        skillsUI.SkillThree = SkillIcon("SkillThree", skillsBar.transform, out skillsUI.skillTxtThree);
    }

    /// <summary>
    /// The sprite name is kept separate from the object name, so Monster can pass one name for both
    /// while Player uses ranger_idle.
    /// </summary>
    static GameObject Body(string name, string tag, string sprite, Vector3 position, float radius)
    {
        GameObject go = Make(name);
        go.tag = tag;
        go.transform.position = position;
        go.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(sprite);
        go.AddComponent<Collider2D>().radius = radius;
        return go;
    }

    static GameObject Monster(string name, Vector3 position, float radius, GameObject damageNumber)
    {
        // A monster's name is also its sprite resource, and its tag is always Monster.
        GameObject monster = Body(name, "Monster", name, position, radius);
        monster.AddComponent<MonsterStats>();
        monster.AddComponent<MonsterEngine>().DamageDisplayer = damageNumber;
        return monster;
    }

    static GameObject Projectile(string name, bool touchPlayer)
    {
        // A projectile prefab loads the sprite of its own name and gets a radius-0.2 collider.
        // touchPlayer is the only difference between the arrow and the boss bullet.
        GameObject projectile = Engine.Prefab(name);
        projectile.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(name);
        projectile.AddComponent<Rigidbody2D>();
        projectile.AddComponent<Collider2D>().radius = 0.2f;
        projectile.AddComponent<BulletSeeker>().touchPlayer = touchPlayer;
        return projectile;
    }

    static GameObject SlimePartPrefab()
    {
        GameObject part = Engine.Prefab("SlimePart");
        part.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("slime_part");
        part.AddComponent<Rigidbody2D>();
        part.AddComponent<Collider2D>().radius = 0.3f;
        // LookAtObject starts disabled. The prefab sets no objectToLookAt, and its Update reads
        // that field every frame, so it must stay off until a target is set.
        part.AddComponent<LookAtObject>().enabled = false;
        part.AddComponent<RaidBossCubeSlimeDroopedParts>();
        return part;
    }

    static GameObject DamageNumberPrefab()
    {
        GameObject number = Engine.Prefab("DamageNumber");
        // DamageNumber's text points at the Text on its own object; Engine.Clone remaps that
        // reference to each copy's own Text.
        number.AddComponent<DamageNumber>().text = number.AddComponent<Text>();
        number.AddComponent<DamageDisplayFlow>();
        return number;
    }

    static GameObject SkillIcon(string name, Transform parent, out Text cooldown)
    {
        GameObject icon = Make(name, parent);
        icon.AddComponent<Image>();
        // The out parameter hands back the icon's Cooldown text so the caller can store it in a
        // field.
        cooldown = Label("Cooldown", icon.transform);
        return icon;
    }

    // What the Equipment and Specialists scenes share: the list of "EQ" or "SP" rows, the
    // upgrade panel and the way back.
    static UI Menu(string type)
    {
        // Both menu scenes get a plain camera and their own UI.
        Camera(false);
        UI ui = Make("UI").AddComponent<UI>();

        GameObject list = Make(type);
        // The type string, EQ or SP, names the list object, its container child and the row
        // prefab.
        ListItemSetter setter = list.AddComponent<ListItemSetter>();
        setter.Type = type;
        setter.Container = Make(type + "List", list.transform);
        setter.Template = Row(type);

        GameObject upgrade = Make("UpgradePanel");
        // Each menu scene has its own materials table, shared by FillMaterialsHolder and
        // UpgradeSystem.
        DataBaseOfMaterialsForUpgrade materials = upgrade.AddComponent<DataBaseOfMaterialsForUpgrade>();
        FillMaterialsHolder holder = upgrade.AddComponent<FillMaterialsHolder>();
        holder.upgradeType = type;
        holder.mdata = materials;
        holder.container = Make("Materials", upgrade.transform).transform;
        holder.MaterialHolder = MaterialPrefab();
        holder.upChances = Label("Chances", upgrade.transform);

        // UpgradeSystem is wired to the same table, holder and list setter. It keeps the Upgrade
        // button, whose click calls its own onClickUpgrade.
        UpgradeSystem system = upgrade.AddComponent<UpgradeSystem>();
        system.typeUpgrade = type;
        system.DBOM = materials;
        system.FMH = holder;
        system.LIS = setter;
        system.BackgroundToAnime = upgrade.AddComponent<Image>();
        system.upButton = Button("Upgrade", system.onClickUpgrade);

        // Back passes MainMenu to this scene's UI.ChangeScene.
        Button("Back", () => ui.ChangeScene("MainMenu"));
        return ui;
    }

    // A list row: "EQItem" with ShowEQInfo or "SPItem" with ShowSPInfo.
    static GameObject Row(string type)
    {
        // Clones of this prefab are named EQItem(Clone) or SPItem(Clone), and the host's commands
        // still find them by EQItem or SPItem.
        GameObject row = Engine.Prefab(type + "Item");
        row.layer = LayerMask.NameToLayer("UI");
        row.AddComponent<Image>();
        ListItemFields fields = row.AddComponent<ListItemFields>();
        fields.Name = Label("Name", row.transform);
        fields.spriteImage = Make("Icon", row.transform).AddComponent<Image>();
        fields.EquippedImage = Make("Equipped", row.transform).AddComponent<Image>();
        Button button = row.AddComponent<Button>();
        // Any type other than EQ gets the specialist info script.
        if (type == "EQ")
        {
            ShowEQInfo info = row.AddComponent<ShowEQInfo>();
            info.TextPrefab = TextPrefab("Tooltip");
            // The listener targets this prefab's ShowEQInfo. When a row is cloned, Engine.Clone
            // points the delegate at the clone's own ShowEQInfo.
            button.onClick.AddListener(info.OnClickSelect);
        }
        else
        {
            ShowSPInfo info = row.AddComponent<ShowSPInfo>();
            info.TextPrefab = TextPrefab("Tooltip");
            button.onClick.AddListener(info.OnClickSelect);
        }
        return row;
    }

    static GameObject MaterialPrefab()
    {
        // Each material row prefab holds five labels and an icon, all reached through
        // TextFieldAccess.
        GameObject material = Engine.Prefab("Material");
        TextFieldAccess fields = material.AddComponent<TextFieldAccess>();
        fields.title = Label("Title", material.transform);
        fields.need = Label("Need", material.transform);
        fields.have = Label("Have", material.transform);
        fields.quantity = Label("Quantity", material.transform);
        fields.additional = Label("Additional", material.transform);
        fields.image = Make("Icon", material.transform).AddComponent<Image>();
        return material;
    }

    static void Camera(bool zoom)
    {
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        if (zoom)
        {
            // The zoom limits 2 and 10 and the scale 0.5 are set as the scene file would set them.
            CameraZoom cameraZoom = camera.AddComponent<CameraZoom>();
            cameraZoom.maxZoomIn = 2;
            cameraZoom.maxZoomOut = 10;
            cameraZoom.scale = 0.5f;
        }
    }

    // A Text named after each Text field of the script, as the scene file wires them.
    static void Labels(MonoBehaviour script, Transform parent)
    {
        // GetFields with no flags returns public fields only, so private Text fields stay unset. A
        // field named textHP gets a child named textHP.
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.FieldType == typeof(Text)) field.SetValue(script, Label(field.Name, parent));
        }
    }

    static GameObject TextPrefab(string name)
    {
        GameObject text = Engine.Prefab(name);
        text.AddComponent<Text>();
        return text;
    }

    static Button Button(string name, Action onClick)
    {
        // Buttons are made at the scene root. The Button is returned so callers such as Menu can
        // keep it.
        Button button = Make(name).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static Text Label(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        // With no parent the object stays at the scene root. Passing false keeps its local
        // position and scale as they are.
        go.transform.SetParent(parent, false);
        return go;
    }
}
