/*
 * Fills a UI list container from MAIN_VAR on Start and whenever FillList is called. It clears the
 * container, then clones Template for each bow weapon ("EQ") or each specialist ("SP"). Each clone
 * gets the item's id in its ShowEQInfo or ShowSPInfo, and its label and icon in ListItemFields.
 */
using UnityEngine;

public class ListItemSetter : MonoBehaviour {

    public GameObject Template;
    public GameObject Container;
    public string Type;

	// Use this for initialization
	void Start () {
		FillList(Type);
	}

	public void FillList (string type)
	{
		foreach(Transform child in Container.transform){
			GameObject.Destroy(child.gameObject);
		}
		// Any type other than "EQ" or "SP" leaves the container empty, and type must not be null,
		// since Equals is called on it.
		if(type.Equals("EQ"))
		{
			foreach(WeaponData wD in MAIN_VAR.wd)
			{
				if(wD.type == "Bow")
				{
					GameObject template = Instantiate(Template, Container.transform, false);
					ShowEQInfo sEQInfo = template.GetComponent<ShowEQInfo>();
					sEQInfo.eqID = wD.id;
					ListItemFields textFields = template.GetComponent<ListItemFields>();
					textFields.Name.text = string.Format("{0} {1} +{2}", MAIN_VAR.GetRarityName(wD.rarityLevel), wD.name, wD.upgradeLevel);
					textFields.spriteImage.sprite = Resources.Load<Sprite>(wD.iconNameRsrc);
				}
			}
		}
		else if(type.Equals("SP"))
		{
			foreach(SpecialistData sD in MAIN_VAR.SD)
			{
				GameObject template = Instantiate(Template, Container.transform, false);
				ShowSPInfo sEQInfo = template.GetComponent<ShowSPInfo>();
				sEQInfo.SPID = sD.id;
                ListItemFields textFields = template.GetComponent<ListItemFields>();
				textFields.Name.text = string.Format("{0} +{1}", sD.name, sD.upgrade);
				textFields.spriteImage.sprite = Resources.Load<Sprite>(sD.iconNameRsrc);
			}
		}
	}
}
