/*
 * Shows the chosen specialist's name, upgrade, perfection, stats and resistances as text,
 * refreshing once per second. The canvas stays hidden until the first refresh has filled every
 * field.
 */
using UnityEngine;
using UnityEngine.UI;

public class SPOptionsStats : MonoBehaviour
{

    public Canvas MainCanvas;

    public Text UISPFullName,
                UISPPerfection,
                UISPDmg,
                UISPDef,
                UISPEle,
                UISPHP,
                UISPResFire,
                UISPResWater,
                UISPResLight,
                UISPResShadow;

    // Use this for initialization
    void Start()
    {
        MainCanvas.enabled = false;
        // RefreshUI runs first after 0.1 s and then every second, so values changed elsewhere show
        // up within about a second.
        InvokeRepeating("RefreshUI", 0.1f, 1.0f);
    }

    public void RefreshUI()
    {
        SpecialistData spData = MAIN_VAR.GetChosenSpecialist();
        UISPFullName.text = string.Format("{0} +{1}", spData.name, spData.upgrade);
        UISPPerfection.text = string.Format("Perfection: {0}", spData.perfection);
        // Each stat reads as the calculated value, a line break, then the specialist's bonus; for
        // example, 120 and 15 give "120\n(+15)". The resistances below take both numbers from
        // spData.
        UISPDmg.text  = string.Format("{0}\n(+{1})", MAIN_VAR.CalcSLDmg,spData.PDamage);
        UISPDef.text  = string.Format("{0}\n(+{1})", MAIN_VAR.CalcSLDef,spData.PDefence);
        UISPEle.text  = string.Format("{0}\n(+{1})", MAIN_VAR.CalcSLEle,spData.PElement);
        UISPHP.text   = string.Format("{0}\n(+{1})", MAIN_VAR.CalcSLEnergy,spData.PEnergy);
        UISPResFire.text   = string.Format("{0}\n(+{1})", spData.resFire,spData.PFire);
        UISPResWater.text  = string.Format("{0}\n(+{1})", spData.resWater,spData.PWater);
        UISPResLight.text  = string.Format("{0}\n(+{1})", spData.resLight,spData.PLight);
        UISPResShadow.text = string.Format("{0}\n(+{1})", spData.resShadow,spData.PShadow);

        MainCanvas.enabled = true;
    }
    

}
