/*
 * Drives one equipment list entry. It marks whether its weapon is equipped, tints itself when
 * selected, and fills a shared info panel with that weapon's details while hovered. eqID must be
 * set before Start runs, as ListItemSetter does right after cloning the entry. Each frame Update
 * raycasts the pointer and calls pOnMouseOver or pOnMouseExit, then recolours the entry by
 * comparing eqID with MAIN_VAR's selected id, which OnClickSelect changes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShowEQInfo : MonoBehaviour
{
    public GameObject TextPrefab;
    public bool isSelected = false;
    /// <summary>
    /// One panel, found by the "ShowPanel" tag, is shared by every entry, and entries show or hide
    /// it through its Image component.
    /// </summary>
    private GameObject ShowEQPanel;

    public int eqID;
    private bool isHovering = false;
    private int UILayer;
    Image showEqImage;

    void Start()
    {       
        UILayer = LayerMask.NameToLayer("UI");
        ShowEQPanel = GameObject.FindGameObjectWithTag("ShowPanel");
        showEqImage = ShowEQPanel.GetComponent<Image>();

        if (MAIN_VAR.GetChosenWeapon().id == eqID)
        {
            GetComponent<ListItemFields>().EquippedImage.enabled = true;
        }
        else
        {
            GetComponent<ListItemFields>().EquippedImage.enabled = false;
        }
    }

    public void OnClickSelect()
    {
        MAIN_VAR.SetSelectedEQID(eqID);
        Debug.Log("UI::ShowEQ clicked");
    }

    void Update()
    {
		if (IsPointerOverUIElement()) {
			pOnMouseOver();
		}
		else {
			pOnMouseExit();
		}

        if (MAIN_VAR.GetSelectedEQID() == eqID)
        {
            // Colour components are given on a 0–255 scale and divided by 255. Selected gives
            // about (0.2, 0, 1, 1), and unselected gives black at about 0.49 alpha.
            this.GetComponent<Image>().color = new Color(50, 0, 255, 255) / 255;
        }
        else
        {
            this.GetComponent<Image>().color = new Color(0, 0, 0, 125) / 255;
        }
    }

    void pOnMouseOver()
    {
        // Rows are also rebuilt while hovering if the panel image is off, which happens when
        // another entry's exit has hidden and cleared the shared panel.
        if (!isHovering || !showEqImage.enabled)
        {
            showEqImage.enabled = true;

            // Details come from the weapon matching this entry's eqID, not from the chosen weapon.
            // The rows are a header with rarity, name, upgrade, base damage and hit rate, then the
            // shell type, then one row per shell option, shown red when negative.
            WeaponData chosenWeapon = MAIN_VAR.GetWeaponByID(eqID);
            Text txtMainToShow = (Instantiate(TextPrefab, ShowEQPanel.transform, false)).GetComponent<Text>();
            txtMainToShow.fontSize = 50;
            txtMainToShow.color = Color.white;
            txtMainToShow.text = string.Format("{0} {1} +{2}\nBase damage: {3}\nHit rate: {4}",
            MAIN_VAR.GetRarityName(chosenWeapon.rarityLevel),
            chosenWeapon.name, chosenWeapon.upgradeLevel, chosenWeapon.dmg, chosenWeapon.hitRate);

            Text txtShellType = (Instantiate(TextPrefab, ShowEQPanel.transform, false)).GetComponent<Text>();
            txtShellType.fontSize = 50;
            txtShellType.color = Color.white;
            txtShellType.text = chosenWeapon.shellType;


            foreach (Shell option in chosenWeapon.shellOptions)
            {
                Text txtShellOptions = (Instantiate(TextPrefab, ShowEQPanel.transform, false)).GetComponent<Text>();

                string unit = option.isPercent ? "%" : "";
                txtShellOptions.text = string.Format("[{0}] {1}: {2}{3}", option.optionType, option.optionName, option.value, unit);
                txtShellOptions.color = MAIN_VAR.GetShellTypeColor(option.optionType);
                if (option.value < 0)
                {
                    txtShellOptions.color = Color.red;
                }
            }
        }

        Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The 0.3 world-unit offset on x places the panel to the right of the pointer.
        ShowEQPanel.transform.position = new Vector3(worldPoint.x + 0.3f , worldPoint.y, ShowEQPanel.transform.position.z);

        isHovering = true;
    }

    void pOnMouseExit()
    {
        // Every unhovered entry calls this each frame, so this guard keeps those entries from
        // clearing the shared panel that the hovered entry is showing.
        if (isHovering)
        {
            showEqImage.enabled = false;
            
            foreach (Transform child in ShowEQPanel.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        }
       

        isHovering = false;
    }

    public bool IsPointerOverUIElement()
    {
        return IsPointerOverUIElement(GetEventSystemRaycastResults());
    }


    //Returns 'true' if we touched or hovering on Unity UI element.
    private bool IsPointerOverUIElement(List<RaycastResult> eventSystemRaysastResults)
    {
        for (int index = 0; index < eventSystemRaysastResults.Count; index++)
        {
            RaycastResult curRaysastResult = eventSystemRaysastResults[index];
            if (curRaysastResult.gameObject.layer == UILayer && curRaysastResult.gameObject.Equals(gameObject))
            {
                return true;
            }
        }

        return false;
    }


    //Gets all event systen raycast results of current mouse or touch position.
    private static List<RaycastResult> GetEventSystemRaycastResults()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.mousePosition;
     
        List<RaycastResult> raysastResults = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, raysastResults);
        return raysastResults;
    }
}
