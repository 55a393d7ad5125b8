/*
 * Shows three skill icons and their cooldowns. Start loads each icon sprite from Resources by the
 * names in SIHUI. Every frame Update reads the three timers of sc, and for each slot it either
 * hides the countdown text and shows the icon white when the timer is zero or less, or shows the
 * remaining time over a gray icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillsCooldownUI : MonoBehaviour {

    public GameObject SkillOne, SkillTwo, SkillThree;
    public SkillsImageHolderUI SIHUI;
    public Text skillTxtOne, skillTxtTwo, skillTxtThree;

    public SkillCooldown sc;

	// Use this for initialization
	void Start () {
        SkillOne.GetComponent<Image>().sprite = Resources.Load<Sprite>(SIHUI.SkillOne);
        SkillTwo.GetComponent<Image>().sprite = Resources.Load<Sprite>(SIHUI.SkillTwo);
        SkillThree.GetComponent<Image>().sprite = Resources.Load<Sprite>(SIHUI.SkillThree);
    }
	
	// Update is called once per frame
	void Update () {
        if (sc.timer1 <= 0)
        {
            SetNoCooldown(skillTxtOne, SkillOne.GetComponent<Image>());
        }
        else
        {
            SetCooldown(skillTxtOne, SkillOne.GetComponent<Image>(), sc.timer1);
        }

        if (sc.timer2 <= 0)
        {
            SetNoCooldown(skillTxtTwo, SkillTwo.GetComponent<Image>());
        }
        else
        {
            SetCooldown(skillTxtTwo, SkillTwo.GetComponent<Image>(), sc.timer2);
        }

        if (sc.timer3 <= 0)
        {
            SetNoCooldown(skillTxtThree, SkillThree.GetComponent<Image>());
        }
        else
        {
            SetCooldown(skillTxtThree, SkillThree.GetComponent<Image>(), sc.timer3);
        }
	}

    private void SetNoCooldown(Text txt, Image image)
    {
        txt.enabled = false;
        image.color = Color.white;
    }

    private void SetCooldown(Text txt, Image image, float timer)
    {
        txt.enabled = true;
        // Below 10 seconds one decimal is shown, otherwise none: 3.27 shows "3.3" and 12.6 shows
        // "13". A timer of 9.96 still takes this branch and shows "10.0".
        if( timer < 10f)
        {
            txt.text = string.Format("{0:F1}", timer);
        }
        else if(timer >= 10f)
        {
            txt.text = string.Format("{0:F0}", timer);
        }
        image.color = Color.gray;
    }
}
