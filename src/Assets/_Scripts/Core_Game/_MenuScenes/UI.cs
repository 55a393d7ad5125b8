/*
 * Menu button handlers that load scenes and act on the selected equipment or specialist stored in
 * MAIN_VAR. Each equip, delete or bet first changes that shared state and then rebuilds the
 * matching list through ListItemSetter.FillList, so the entries and equipped markers follow the
 * new state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UpgradeChances
{
    public float success, failure, damaged;
}

public class UI : MonoBehaviour
{

    public void ChangeScene(string name)
    {
        SceneManager.LoadScene(name);
    }

    public void ChangeScene(int id)
    {
        SceneManager.LoadScene(id);
    }

    public void StartRaid(string name)
    {
        MAIN_VAR.levelType = name;
        SceneManager.LoadScene("MainGame");
    }

    public void EquipSelectedEQID()
    {
        // -1 marks no selection, and re-equipping the weapon already chosen does nothing.
        if (MAIN_VAR.GetSelectedEQID() == -1)
        {
            return;
        }
        if (MAIN_VAR.GetSelectedEQID() == MAIN_VAR.GetChosenWeaponID())
        {
            return;
        }
        MAIN_VAR.SetChosenWeaponBySelectedEQID();
        FindObjectOfType<ListItemSetter>().FillList("EQ");
    }
    public void EquipSelectedSPID()
    {
        if (MAIN_VAR.GetSelectedSPID() == -1)
        {
            return;
        }
        MAIN_VAR.SetChosenSpecialistBySPID();
        FindObjectOfType<ListItemSetter>().FillList("SP");
    }
    public void DeleteSelectedEQID()
    {
        if (MAIN_VAR.GetSelectedEQID()==-1)
        {
            return;
        }
        if(MAIN_VAR.GetSelectedEQID()==MAIN_VAR.GetChosenWeaponID())
        {
            return;
        }
        MAIN_VAR.DeleteWeaponByEQID(MAIN_VAR.GetSelectedEQID());
        FindObjectOfType<ListItemSetter>().FillList("EQ");
        // The selection is cleared after the list rebuild, and each deletion pays 25 to 50 "cella"
        // because the int Range excludes its upper bound.
        MAIN_VAR.SetSelectedEQID(-1);
        MAIN_VAR.AddAmountOfMaterial("cella",Random.Range(25,51));
    }
    public void BetWeapon()
    {
        if (MAIN_VAR.GetSelectedEQID() == MAIN_VAR.GetChosenWeaponID())
        {
            return ;
        }

        WeaponData betted = MAIN_VAR.GetWeaponByID(MAIN_VAR.GetSelectedEQID());
        // Random.Range(0,100) yields 0–99, so 51–99 (49 of 100 rolls) destroys the weapon and 0–50
        // (51 rolls) rerolls its damage, rarity and shell options from its base stats.
        if(Random.Range(0,100)>50)
        {
            MAIN_VAR.DeleteWeaponByEQID(betted.id);
        }
        else
        {

            WeaponData upgrade = new WeaponDictionary().GetWeaponBaseStatsByName(MAIN_VAR.GetWeaponByID(MAIN_VAR.GetSelectedEQID()).iconNameRsrc);
            upgrade = (new ShellMaker()).makeShell(upgrade);

            betted.dmg = upgrade.dmg;
            betted.rarityLevel = upgrade.rarityLevel;
            betted.shellOptions = upgrade.shellOptions;
        }
        FindObjectOfType<ListItemSetter>().FillList("EQ");
    }

}
