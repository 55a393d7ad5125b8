/*
 * Counts the three skill timers down by frame time, and a skill is ready once its timer is zero or
 * below.
 */
using UnityEngine;

public class SkillCooldown : MonoBehaviour
{
    public float timer1, timer2, timer3;
    private void Update()
    {
        if (timer1 >0)
        {
            timer1 -= Time.deltaTime;
        }
        if (timer2 > 0)
        {
            timer2 -= Time.deltaTime;
        }
        if (timer3 > 0)
        {
            timer3 -= Time.deltaTime;
        }
    }

}
