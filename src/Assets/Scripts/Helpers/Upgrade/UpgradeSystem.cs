/*
 * Runs one upgrade attempt when the button is clicked. It looks up the next level's materials and
 * chances for the selected SP or EQ item and stops if any material is short. Otherwise it deducts
 * all of them, rolls a percentage and, on success, raises the item's level. Either outcome starts
 * a two-second flashing coroutine that re-enables the button, and the materials panel is then
 * rebuilt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeSystem : MonoBehaviour
{
    //can be EQ, SP
    public string typeUpgrade;
    public DataBaseOfMaterialsForUpgrade DBOM;
    public FillMaterialsHolder FMH;
    public Image BackgroundToAnime;
    public Button upButton;
    public ListItemSetter LIS;

    public void onClickUpgrade()
    {

        UpgradeChances chances = new UpgradeChances();

        int level;
        List<MaterialData> list = new List<MaterialData>();

        if (typeUpgrade.Equals("SP"))
        {
            level = MAIN_VAR.GetChosenSpecialist().upgrade + 1;
            chances = DBOM.SPGetUpgradeChancesForUpgrade(level);
            list = DBOM.SPGetMaterialsList(level);
        }
        else if (typeUpgrade.Equals("EQ"))
        {
            level = MAIN_VAR.GetWeaponByID(MAIN_VAR.GetSelectedEQID()).upgradeLevel + 1;
            chances = DBOM.EQGetUpgradeChancesForUpgrade(level);
            list = DBOM.EQGetMaterialsList(level);
        }                             

        //проверка
        foreach (MaterialData data in list)
        {
            // Every amount is checked before any is deducted. A shortage in any material therefore
            // returns with nothing consumed, no roll made and the button left as it was.
            if (MAIN_VAR.GetAmountOfMaterial(data.name) < data.quantity)
            {
                return;
            }
        }

        //вывод
        foreach (MaterialData data in list)
        {
          // Deducts each material by adding its negative amount.
          MAIN_VAR.AddAmountOfMaterial(data.name, data.quantity * -1);
        }

        float rand = Random.Range(0.0f, 100.0f);

        // Random.Range with float arguments can return either bound. Success wins when the roll is
        // at or below the success percent, so with success 35 any roll from 0 to 35 upgrades.
        if (chances.success >= rand)
        {
            Upgraded();
        }
        else
        {
            Failed();
        }

        // Runs after Upgraded or Failed has started its coroutine. That coroutine's first wait
        // keeps it from re-enabling the button before this line, and it restores the button after
        // four 0.5-second steps.
        upButton.interactable = false;
        FMH.RefreshUI();
    }

    void Failed()
    {
        // The string must match the method name FailedAnimation for the coroutine to start.
        StartCoroutine("FailedAnimation");
    }

    IEnumerator FailedAnimation()
    {
        BackgroundToAnime.color = Color.red;
        yield return new WaitForSeconds(0.5f);

        BackgroundToAnime.color = Color.black;
        yield return new WaitForSeconds(0.5f);

        BackgroundToAnime.color = Color.red;
        yield return new WaitForSeconds(0.5f);

        BackgroundToAnime.color = Color.black;
        yield return new WaitForSeconds(0.5f);

        upButton.interactable = true;
    }

    void Upgraded()
    {
        StartCoroutine("SuccessAnimation");

        if (typeUpgrade.Equals("SP"))
        {
            // The level rises here, before onClickUpgrade calls FMH.RefreshUI, so the rebuilt
            // panel shows the costs for the next level.
            MAIN_VAR.GetSpecialistByID(MAIN_VAR.GetSelectedSPID()).upgrade++;
            LIS.FillList("SP");
        }
        else if (typeUpgrade.Equals("EQ"))
        {
            MAIN_VAR.GetWeaponByID(MAIN_VAR.GetSelectedEQID()).upgradeLevel++;
            LIS.FillList("EQ");
        }
    }

    IEnumerator SuccessAnimation()
    {
        BackgroundToAnime.color = Color.green;
        yield return new WaitForSeconds(0.5f);

        BackgroundToAnime.color = Color.black;
        yield return new WaitForSeconds(0.5f);

        BackgroundToAnime.color = Color.green;
        yield return new WaitForSeconds(0.5f);

        BackgroundToAnime.color = Color.black;
        yield return new WaitForSeconds(0.5f);

        upButton.interactable = true;
    }

}
