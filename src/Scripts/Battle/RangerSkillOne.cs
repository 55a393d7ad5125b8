/*
 * Runs the Ranger's first skill. Pressing 1 while timer1 has run out and no skill is active
 * freezes shooting and movement. After 0.2 s it fires one scaled-down, stronger bullet and knocks
 * the player backward. After another 0.2 s it returns control. MAIN_VAR.isUsingSkill is set on
 * activation and cleared at the end of the coroutine, which keeps skills from overlapping.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RangerSkillOne : MonoBehaviour
{

    public GameObject Bullet;
    public float SkillCooldown=5f;

    public int SkillDamage = 130;
    public int SkillCritChanceBonus = 10;
    public int SkillCritDmgBonus = 50;

    public SkillCooldown sc;
    Shooting shooting;
    Moving moving;
    void Start()
    {
        shooting = GetComponent<Shooting>();
        moving = GetComponentInParent<Moving>();
        
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1) && sc.timer1 <= 0 && !MAIN_VAR.isUsingSkill)
        {
            MAIN_VAR.isUsingSkill = true;
            // The cooldown starts at activation, and SkillCooldown counts timer1 down.
            sc.timer1 = SkillCooldown;
            shooting.enabled = false;
            moving.enabled = false;
            GetComponentInParent<Rigidbody2D>().velocity = new Vector2(0, 0);

            StartCoroutine("ActivateSkillSet");
        }

    }

    IEnumerator ActivateSkillSet()
    {
        yield return new WaitForSeconds(0.2f);

        Shoot();
        yield return new WaitForSeconds(0.2f);
        shooting.enabled = true;
        moving.enabled = true;
        GetComponentInParent<Rigidbody2D>().velocity = new Vector2(0, 0);
        MAIN_VAR.isUsingSkill = false;
        yield return null;
    }


    void Shoot()
    {
        LookAtMouse lam = GetComponentInChildren<LookAtMouse>();

        float angle = lam.angle;

        GameObject bullet = Instantiate(Bullet, new Vector3(transform.position.x, transform.position.y, transform.position.z), lam.transform.rotation);

        transform.rotation = Quaternion.Euler(0f, 0f, angle);
        // The player recoils opposite the aim at speed 15 while the bullet flies forward at 20.
        // The velocity reset in ActivateSkillSet ends the recoil 0.2 s later.
        GetComponentInParent<Rigidbody2D>().velocity = -transform.right * 15;
        bullet.GetComponent<Rigidbody2D>().velocity = transform.right * 20;

        bullet.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        // Passes the skill's damage and crit bonuses into the shared damage calculation, then
        // copies the results onto the bullet.
        CalculatedDamageData cdd = MAIN_VAR.CalculateDamage(1f, SkillDamage, SkillCritChanceBonus, SkillCritDmgBonus);
        BulletSeeker bs = bullet.GetComponent<BulletSeeker>();
        bs.DmgToDeal = cdd.damage;
        bs.elementalDmg = cdd.eleDamage;
        bs.defReduction = cdd.defDown;
        bs.resisReduction = cdd.resisDown;
        bs.weaponLevel = cdd.weaponLevel;
        bs.isCritical = cdd.isCrit;
        bs.critDamage = cdd.critDamage;

    }
}
