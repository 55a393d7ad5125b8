/*
 * Fires a rapid burst of bullets when key 2 is pressed, if the shared cooldown timer has run out
 * and no other skill is running. The press sets the global skill flag, restarts the cooldown,
 * disables shooting and movement, and stops the parent body. It then starts ActivateSkillSet,
 * which fires the burst and afterwards restores those components and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RangerSkillTwo : MonoBehaviour
{
    public GameObject Bullet;
    public float SkillCooldown = 5f;
    public int SkillDamage;
    public int SkillCritChanceBonus;
    public int SkillCritDmgBonus;
    int amountOfHits;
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
        if (Input.GetKeyDown(KeyCode.Alpha2) && sc.timer2 <= 0 && !MAIN_VAR.isUsingSkill)
        {
            MAIN_VAR.isUsingSkill = true;
            sc.timer2 = SkillCooldown;
            shooting.enabled = false;
            moving.enabled = false;
            GetComponentInParent<Rigidbody2D>().velocity = new Vector2(0,0);

            StartCoroutine("ActivateSkillSet");
        }
    }

    IEnumerator ActivateSkillSet()
    {
        // Attack speed sets the burst size. A value of 45 gives 3, so the loop fires 4 shots about
        // 0.167 s apart; below 15, the delay stays at 0.5 s and one shot fires.
        amountOfHits = (int)(MAIN_VAR.CalcAttackSpeed / 15f);
        float delay = 0.5f / Mathf.Max(amountOfHits, 1);
        for (int i = 0; i<=amountOfHits; i++)
        {
            Shoot();
            yield return new WaitForSeconds(delay);
        }
        shooting.enabled = true;
        moving.enabled = true;
        MAIN_VAR.isUsingSkill = false;
        yield return null;
    }
    void Shoot()
    {
        LookAtMouse lam = GetComponentInChildren<LookAtMouse>();

        float angle = lam.angle;
        // The spread is plus or minus 30 percent of the aim angle itself, so aiming at 0 degrees
        // gives no spread and larger angles scatter more.
        angle += Random.Range((angle*-1) * 0.3f, angle * 0.3f);

        // Rotating this object first makes transform.right point along the spread angle for the
        // bullet's velocity.
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
        GameObject bullet = Instantiate(Bullet, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);
        
        bullet.GetComponent<Rigidbody2D>().velocity = transform.right * 6;


        CalculatedDamageData cdd = MAIN_VAR.CalculateDamage(0.5f, SkillDamage, SkillCritChanceBonus, SkillCritDmgBonus);
        BulletSeeker bs = bullet.GetComponent<BulletSeeker>();
        // Each shot rolls its own damage and crit, and the results are copied onto that bullet's
        // BulletSeeker.
        bs.DmgToDeal = cdd.damage;
        bs.elementalDmg = cdd.eleDamage;
        bs.defReduction = cdd.defDown;
        bs.resisReduction = cdd.resisDown;
        bs.weaponLevel = cdd.weaponLevel;
        bs.isCritical = cdd.isCrit;
        bs.critDamage = cdd.critDamage;
    }
}
