/*
 * Shows a floating panel listing the chosen weapon's shell type and shell options while the
 * pointer is over this UI object. Each frame Update raycasts the pointer through the EventSystem,
 * then calls pOnMouseOver on a hit on this object and pOnMouseExit otherwise. The isHovering flag
 * makes the panel rows get built once on entry and destroyed once on exit, while the panel follows
 * the pointer on every hovered frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShowShellOptions : MonoBehaviour
{
    public GameObject ShowShellPanel;
    public GameObject OptionShellPrefab;
    /// <summary>
    /// True from the frame the pointer enters until the frame it leaves, so the panel rows are
    /// built or cleared only once per hover.
    /// </summary>
    private bool isHovering = false;
    private int UILayer;

    void Start()
    {
        UILayer = LayerMask.NameToLayer("UI");
        ShowShellPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
		if (IsPointerOverUIElement()) {
            pOnMouseOver();
        }
        else {
            pOnMouseExit();
        }
    }

    void pOnMouseOver()
    {
        if (!isHovering)
        {
            Debug.Log("UI::ShowShell Mouse Enters");
            ShowShellPanel.SetActive(true);

            // The first row is the weapon's shell type in large white text, and the option rows
            // follow it as further children of the panel.
            Text txtMainToShow = (Instantiate(OptionShellPrefab, ShowShellPanel.transform, false)).GetComponent<Text>();
            txtMainToShow.fontSize = 50;
            txtMainToShow.color = Color.white;
            txtMainToShow.text = MAIN_VAR.GetChosenWeapon().shellType;

            WeaponData chosenWeapon = MAIN_VAR.GetChosenWeapon();

            foreach (Shell option in chosenWeapon.shellOptions)
            {
                Text newTxtToShow = (Instantiate(OptionShellPrefab, ShowShellPanel.transform, false)).GetComponent<Text>();

                string unit = option.isPercent ? "%" : "";
                newTxtToShow.text = string.Format("[{0}] {1}: {2}{3}",option.optionType, option.optionName, option.value, unit);
                newTxtToShow.color = MAIN_VAR.GetShellTypeColor(option.optionType);
                // A negative value overrides the type colour: value -5 with isPercent set shows as
                // "[type] name: -5%" in red.
                if (option.value < 0)
                {
                    newTxtToShow.color = Color.red;
                }
            }
            
        }

        // Converts the pointer's screen position through the main camera but keeps the panel's own
        // z, so only x and y follow the mouse.
        Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        ShowShellPanel.transform.position = new Vector3(worldPoint.x , worldPoint.y, ShowShellPanel.transform.position.z);

        isHovering = true;
    }

    void pOnMouseExit()
    {
        if (isHovering)
        {
            Debug.Log("UI::ShowShell Mouse Exit");
            ShowShellPanel.SetActive(false);

            foreach (Transform child in ShowShellPanel.transform)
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
            // Only a hit on this exact object in the UI layer counts, so hits on its children or
            // on other UI objects give false.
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
