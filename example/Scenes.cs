// The example host's scenes, built in code in place of Unity's scene files: objects named and
// wired as the scene files would have them, prefabs kept out of the scene. No game logic here.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Boot", Boot);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Equipment", Equipment);
        Engine.AddScene("Specialists", Specialists);
    }

    static void Boot()
    {
        GameObject main = new GameObject("MAIN_VAR");
        main.AddComponent<MAIN_VAR>();
        main.AddComponent<SaveController>();
    }

    static void MainMenu()
    {
        Camera(true);
        GameObject canvas = Make("Canvas");
        MainMenuStats stats = canvas.AddComponent<MainMenuStats>();
        stats.MainCanvas = canvas.AddComponent<Canvas>();
        Labels(stats, canvas.transform);

        GameObject shellInfo = Make("ShellInfo");
        shellInfo.layer = LayerMask.NameToLayer("UI");
        ShowShellOptions shell = shellInfo.AddComponent<ShowShellOptions>();
        shell.ShowShellPanel = Make("ShellPanel", shellInfo.transform);
        shell.OptionShellPrefab = TextPrefab("ShellOption");

        UI ui = Make("UI").AddComponent<UI>();
        Button("Equipment", () => ui.ChangeScene("Equipment"));
        Button("Specialists", () => ui.ChangeScene("Specialists"));
        Button("Raid", () => ui.StartRaid("CubeSlime"));
    }

    static void Equipment()
    {
        UI ui = Menu("EQ");
        GameObject panel = Make("ShowPanel");
        panel.tag = "ShowPanel";
        panel.AddComponent<Image>();
        panel.AddComponent<OnStartDisableShowEQPanel>();
        Button("Equip", ui.EquipSelectedEQID);
        Button("Delete", ui.DeleteSelectedEQID);
        Button("Bet", ui.BetWeapon);
    }

    static void Specialists()
    {
        UI ui = Menu("SP");
        GameObject canvas = Make("Canvas");
        SPOptionsStats stats = canvas.AddComponent<SPOptionsStats>();
        stats.MainCanvas = canvas.AddComponent<Canvas>();
        Labels(stats, canvas.transform);
        Button("Equip", ui.EquipSelectedSPID);
    }

    // What the Equipment and Specialists scenes share: the list of "EQ" or "SP" rows, the
    // upgrade panel and the way back.
    static UI Menu(string type)
    {
        Camera(false);
        UI ui = Make("UI").AddComponent<UI>();

        GameObject list = Make(type);
        ListItemSetter setter = list.AddComponent<ListItemSetter>();
        setter.Type = type;
        setter.Container = Make(type + "List", list.transform);
        setter.Template = Row(type);

        GameObject upgrade = Make("UpgradePanel");
        DataBaseOfMaterialsForUpgrade materials = upgrade.AddComponent<DataBaseOfMaterialsForUpgrade>();
        FillMaterialsHolder holder = upgrade.AddComponent<FillMaterialsHolder>();
        holder.upgradeType = type;
        holder.mdata = materials;
        holder.container = Make("Materials", upgrade.transform).transform;
        holder.MaterialHolder = MaterialPrefab();
        holder.upChances = Label("Chances", upgrade.transform);

        UpgradeSystem system = upgrade.AddComponent<UpgradeSystem>();
        system.typeUpgrade = type;
        system.DBOM = materials;
        system.FMH = holder;
        system.LIS = setter;
        system.BackgroundToAnime = upgrade.AddComponent<Image>();
        system.upButton = Button("Upgrade", system.onClickUpgrade);

        Button("Back", () => ui.ChangeScene("MainMenu"));
        return ui;
    }

    // A list row: "EQItem" with ShowEQInfo or "SPItem" with ShowSPInfo.
    static GameObject Row(string type)
    {
        GameObject row = Engine.Prefab(type + "Item");
        row.layer = LayerMask.NameToLayer("UI");
        row.AddComponent<Image>();
        ListItemFields fields = row.AddComponent<ListItemFields>();
        fields.Name = Label("Name", row.transform);
        fields.spriteImage = Make("Icon", row.transform).AddComponent<Image>();
        fields.EquippedImage = Make("Equipped", row.transform).AddComponent<Image>();
        Button button = row.AddComponent<Button>();
        if (type == "EQ")
        {
            ShowEQInfo info = row.AddComponent<ShowEQInfo>();
            info.TextPrefab = TextPrefab("Tooltip");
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
            CameraZoom cameraZoom = camera.AddComponent<CameraZoom>();
            cameraZoom.maxZoomIn = 2;
            cameraZoom.maxZoomOut = 10;
            cameraZoom.scale = 0.5f;
        }
    }

    // A Text named after each Text field of the script, as the scene file wires them.
    static void Labels(MonoBehaviour script, Transform parent)
    {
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
        go.transform.SetParent(parent, false);
        return go;
    }
}
