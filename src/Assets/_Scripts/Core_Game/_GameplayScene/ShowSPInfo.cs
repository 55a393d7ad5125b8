/*
 * Drives one specialist list entry. It shows the equipped icon when its SPID is the chosen
 * specialist's id, stores its SPID as the selection when clicked, and tints itself each frame by
 * whether it is selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShowSPInfo : MonoBehaviour
{
    public GameObject TextPrefab;
    public bool isSelected = false;
    

    public int SPID;
    private bool isHovering = false;
    private int UILayer;

    void Start()
    {       
        UILayer = LayerMask.NameToLayer("UI");
        if(MAIN_VAR.GetChosenSpecialist().id == SPID)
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
        MAIN_VAR.SetSelectedSPID(SPID);
        Debug.Log("UI::ShowSP clicked");
    }

    void Update()
    {
        if (MAIN_VAR.GetSelectedSPID() == SPID)
        {
            // Dividing by 255 maps each channel to 0–1, so a selected entry is about (0.2, 0, 1,
            // 1) and any other entry is black at alpha about 0.49.
            this.GetComponent<Image>().color = new Color(50, 0, 255, 255) / 255;
        }
        else
        {
            this.GetComponent<Image>().color = new Color(0, 0, 0, 125) / 255;
        }
    }

}
