/*
 * Fires the player's basic attack. A timer accumulates frame time and, once it reaches 60 /
 * MAIN_VAR.CalcAttackSpeed, spawns a bullet turned like the LookAtMouse child. It sends the bullet
 * forward at speed 10 and loads it with a fresh damage roll.
 */
using UnityEngine;

public class Shooting : MonoBehaviour
{
    public GameObject BulletTexture;
    float timer;
    void Start()
    {
    }

    void Update()
    {
        // CalcAttackSpeed acts as shots per minute, so a value of 120 gives a 0.5 s interval.
        if (timer >= 60f / MAIN_VAR.CalcAttackSpeed) 
        {
            LookAtMouse lam = GetComponentInChildren<LookAtMouse>();

            float angle = lam.angle;

            GameObject bullet = Instantiate(BulletTexture, new Vector3(transform.position.x, transform.position.y, transform.position.z), lam.transform.rotation);

            transform.rotation = Quaternion.Euler(0f, 0f, angle);
            bullet.GetComponent<Rigidbody2D>().velocity = transform.right * 10;
            
            CalculatedDamageData cdd = MAIN_VAR.CalculateDamage(1f, 0, 0, 0);
            BulletSeeker bs = bullet.GetComponent<BulletSeeker>();
            bs.DmgToDeal = cdd.damage;
            bs.elementalDmg = cdd.eleDamage;
            bs.defReduction = cdd.defDown;
            bs.resisReduction = cdd.resisDown;
            bs.weaponLevel = cdd.weaponLevel;
            bs.isCritical = cdd.isCrit;
            bs.critDamage = cdd.critDamage;
            bs.dmgToBosses = cdd.dmgToBosses;
            bs.dmgToMonsters = cdd.dmgToMonsters;

            // Resetting to zero drops any time that overshot the interval.
            timer = 0;
        }
        else
        {
            timer += Time.deltaTime;
        }
    }
}
