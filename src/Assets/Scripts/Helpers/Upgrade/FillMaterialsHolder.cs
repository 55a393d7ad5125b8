/*
 * Builds the requirement panel for the next upgrade of the selected SP or EQ item. It asks
 * DataBaseOfMaterialsForUpgrade for the materials and chances of the item's level plus one,
 * replaces the container's children with one MaterialHolder row per material, and shows the needed
 * amount, the owned amount and the success and failure percentages. Update checks the selection
 * every frame and rebuilds when it changes, while UpgradeSystem calls RefreshUI after each
 * attempt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class FillMaterialsHolder : MonoBehaviour
{
    /// <summary>
    /// Holds the last selection ID Update has seen. It starts at -1, the same value Fill treats as
    /// nothing selected, so Update triggers no rebuild until a real selection appears; Start still
    /// calls Fill once.
    /// </summary>
    private int tempID = -1;

    public DataBaseOfMaterialsForUpgrade mdata;
    public Transform container;
    public GameObject MaterialHolder;
    public Text upChances;

    public string upgradeType;

    private int level;

    // Use this for initialization
    void Start()
    {
        Fill();
    }

    // Update is called once per frame
    void Update()
    {
        if (upgradeType.Equals("EQ")) {
            if (tempID != MAIN_VAR.GetSelectedEQID())
            {
                tempID = MAIN_VAR.GetSelectedEQID();
                Fill();
            }
        }
        else if (upgradeType.Equals("SP"))
        {
            if (tempID != MAIN_VAR.GetSelectedSPID())
            {
                tempID = MAIN_VAR.GetSelectedSPID();
                Fill();
            }
        }
        
    }

    public void Fill()
    {
        List<MaterialData> list = new List<MaterialData>();
        float success, failure;
        if (upgradeType.Equals("SP"))
        {

            Debug.Log("EQMENU::Selected level: " + MAIN_VAR.GetSelectedEQID());
            if (MAIN_VAR.GetSelectedSPID() == -1)
            {
                return;
            }

            // Uses the specialist's current upgrade plus one, which is the level being attempted:
            // a specialist at upgrade 4 is shown the level 5 costs.
            level = MAIN_VAR.GetChosenSpecialist().upgrade + 1;
            list = mdata.SPGetMaterialsList(level);
            success = mdata.SPGetUpgradeChancesForUpgrade(level).success;
            failure = mdata.SPGetUpgradeChancesForUpgrade(level).failure;              
        }
        else if (upgradeType.Equals("EQ"))
        {
            Debug.Log("EQMENU::Selected level: " + MAIN_VAR.GetSelectedEQID());
            if (MAIN_VAR.GetSelectedEQID() == -1)
            {
                return;
            }

            level = MAIN_VAR.GetWeaponByID(MAIN_VAR.GetSelectedEQID()).upgradeLevel + 1;
            list = mdata.EQGetMaterialsList(level);
            success = mdata.EQGetUpgradeChancesForUpgrade(level).success;
            failure = mdata.EQGetUpgradeChancesForUpgrade(level).failure;
        }
        else
        {
            return;
        }

        // Clears previous rows before adding new ones; Unity's Destroy takes effect at the end of
        // the frame.
        foreach (Transform child in container)
        {
            GameObject.Destroy(child.gameObject);
        }

        foreach (MaterialData data in list)
        {
            TextFieldAccess ttf = Object.Instantiate(MaterialHolder, container, false).GetComponent<TextFieldAccess>();

            int spec = data.quantity;
            int have = MAIN_VAR.GetAmountOfMaterial(data.name);

            // Equal amounts count as enough: needing 200000 with 200000 owned shows green, while
            // 150000 owned shows red.
            if (spec > have)
            {
                ttf.have.color = Color.red;
            }
            else
            {
                ttf.have.color = Color.green;
            }

            ttf.need.text = MAIN_VAR.GetFriendlyAmount(spec);
            ttf.have.text = MAIN_VAR.GetFriendlyAmount(have);
            ttf.image.sprite = Resources.Load<Sprite>(data.name);
        }

        upChances.text = string.Format("Success: {0}%\nFailure: {1}%", success, failure);
    }

    public void RefreshUI()
    {
        Fill();
    }
}
