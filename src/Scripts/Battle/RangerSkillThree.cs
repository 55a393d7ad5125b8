/*
 * Runs the Ranger's third skill. Pressing 3 while timer3 has expired and no skill is running
 * pauses shooting and movement for 0.5 s. It then sets the global speed and attack-speed boosts
 * for SkillDuration seconds and zeroes them afterward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RangerSkillThree : MonoBehaviour
{
    public float SkillCooldown = 30f;
    public float SkillDuration = 20f;
    public SkillCooldown sc;
    bool isActive;
    Shooting shooting;
    Moving moving;
    
    void Start()
    {
        // A one-second starting cooldown keeps the skill unusable for the first second.
        sc.timer3 = 1f; //don't remove if not used
        shooting = GetComponent<Shooting>();
        moving = GetComponentInParent<Moving>();


    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha3) && sc.timer3 <= 0 && !MAIN_VAR.isUsingSkill)
        {
            MAIN_VAR.isUsingSkill = true;
            sc.timer3 = SkillCooldown;
            shooting.enabled = false;
            moving.enabled = false;
            GetComponentInParent<Rigidbody2D>().velocity = new Vector2(0, 0);

            StartCoroutine("ActivateSkillSet");
        }
    }

    IEnumerator ActivateSkillSet()
    {
        yield return new WaitForSeconds(0.5f);

        // Boosts are not reapplied while an earlier activation is still active, though that
        // coroutine still zeroes them when its duration ends.
        if (!isActive)
        {
            MAIN_VAR.BoostSpeed = 1f;
            // The attack-speed boost is 20% of CalcMainHitRate.
            MAIN_VAR.BoostAttackSpeed = MAIN_VAR.CalcMainHitRate * 0.2f;
        }
        isActive = true;
        shooting.enabled = true;
        moving.enabled = true;
        MAIN_VAR.isUsingSkill = false;

        yield return new WaitForSeconds(SkillDuration);
        MAIN_VAR.BoostSpeed = 0f;
        MAIN_VAR.BoostAttackSpeed = 0f;
        isActive = false;
        yield return null;
    }
}
