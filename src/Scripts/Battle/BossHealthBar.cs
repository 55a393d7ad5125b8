/*
 * Drives a five-segment boss health display from the MonsterStats on the same object, each segment
 * covering 20 percentage points. Start fills every slider to its segment's upper bound. Each
 * frame, Update recomputes the HP percentage and writes the "hp/max (pct%)" label. It then hides
 * the segments above the current band, pins the ones below at their upper bound, and sets the
 * band's own slider to the exact percentage.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossHealthBar : MonoBehaviour
{
    MonsterStats MS;
    /// <summary>
    /// Values written to these sliders are absolute percentages, not fractions of a segment, so
    /// each one's full value is its upper bound of 20, 40, 60, 80 or 100.
    /// </summary>
    public Slider HP0to20, HP20to40, HP40to60, HP60to80, HP80to100;
    public Text textHP;
    float hpPerc;
    void Start()
    {
        MS = GetComponent<MonsterStats>();

        HP0to20.value = 20;
        HP20to40.value = 40;
        HP40to60.value = 60;
        HP60to80.value = 80;
        HP80to100.value = 100;
    }

    void Update()
    {
        // Casting to float keeps the fraction: 150 of 200 HP gives 75, which lands in the 60 to 80
        // branch below.
        hpPerc = (float)MS.hp/MS.maxHP*100; 
        textHP.text = MS.hp+"/"+MS.maxHP + " ("+hpPerc+"%)";
        // The nested tests split the range into five bands. Each inner check repeats the band's
        // upper limit, so exactly 100 percent matches no band and leaves the sliders as they were.
        if (hpPerc >= 40)
        {
            if (hpPerc >= 80)
            {
                if (hpPerc < 100)
                {
                    HP80to100.transform.gameObject.SetActive(true);
                    HP60to80.transform.gameObject.SetActive(true);
                    HP40to60.transform.gameObject.SetActive(true);
                    HP20to40.transform.gameObject.SetActive(true);
                    HP0to20.transform.gameObject.SetActive(true);

                    // Only the current band's slider tracks hpPerc; the lower segments are
                    // rewritten to full on every frame.
                    HP80to100.value = hpPerc;
                    HP60to80.value = 80;
                    HP40to60.value = 60;
                    HP20to40.value = 40;
                    HP0to20.value = 20;
                }
            }
            else if (hpPerc >= 60)
            {
                if (hpPerc < 80)
                {
                    // The segment above the band is hidden here and is shown again by the higher
                    // branch if HP climbs back.
                    HP80to100.transform.gameObject.SetActive(false);
                    HP60to80.transform.gameObject.SetActive(true);
                    HP40to60.transform.gameObject.SetActive(true);
                    HP20to40.transform.gameObject.SetActive(true);
                    HP0to20.transform.gameObject.SetActive(true);

                    HP60to80.value = hpPerc;
                    HP40to60.value = 60;
                    HP20to40.value = 40;
                    HP0to20.value = 20;
                }
            }
            else
            {
                if (hpPerc < 60)
                {
                    HP80to100.transform.gameObject.SetActive(false);
                    HP60to80.transform.gameObject.SetActive(false);
                    HP40to60.transform.gameObject.SetActive(true);
                    HP20to40.transform.gameObject.SetActive(true);
                    HP0to20.transform.gameObject.SetActive(true);

                    HP40to60.value = hpPerc;
                    HP20to40.value = 40;
                    HP0to20.value = 20;
                }
            }
        }
        else
        {
            if (hpPerc >= 20)
            {
                if (hpPerc < 40)
                {
                    HP80to100.transform.gameObject.SetActive(false);
                    HP60to80.transform.gameObject.SetActive(false);
                    HP40to60.transform.gameObject.SetActive(false);
                    HP20to40.transform.gameObject.SetActive(true);
                    HP0to20.transform.gameObject.SetActive(true);

                    HP20to40.value = hpPerc;
                    HP0to20.value = 20;
                }
            }
            else
            {
                if (hpPerc < 20)
                {
                    // Below 20 percent only the last segment stays active.
                    HP80to100.transform.gameObject.SetActive(false);
                    HP60to80.transform.gameObject.SetActive(false);
                    HP40to60.transform.gameObject.SetActive(false);
                    HP20to40.transform.gameObject.SetActive(false);
                    HP0to20.transform.gameObject.SetActive(true);

                    // At zero or negative HP this value follows hpPerc down to or below 0.
                    HP0to20.value = hpPerc;
                }
            }
        }

    }
}
