/*
 * Drives one projectile. It counts down a three-second lifetime, and on its first trigger contact
 * with the opposing side it hands its stored damage figures to that target and destroys itself.
 * The shooter that spawns it fills the fields, and touchPlayer picks whether it hits Player-tagged
 * or Monster-tagged objects.
 */
using UnityEngine;

public class BulletSeeker : MonoBehaviour
{
    public int DmgToDeal;

    //calc data
    public int weaponLevel;
    public int defReduction;
    public int resisReduction;
    public int elementalDmg;
    public bool isCritical;
    public int critDamage;
    public int dmgToBosses;
    public int dmgToMonsters;

    //end

    public bool touchPlayer;
    float timeToDisappear = 3;
    bool alreadyTouched;


    private void Update()
    {
        timeToDisappear -= Time.deltaTime;
        if (timeToDisappear <= 0)
        {
            Destroy(gameObject, 0);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (alreadyTouched)
        {
            return;
        }
        if (collision.CompareTag(touchPlayer ? "Player" : "Monster"))
        {
            if (touchPlayer)
            {
                collision.GetComponent<Stats>().TakeDamage(DmgToDeal, "Magic", elementalDmg, "Water");
            }
            else
            {
                if (MAIN_VAR.GetChosenSpecialist().name.Equals("Ranger"))
                {
                    Debug.Log("BulletSeeker::RangerMod: DmgToDeal Before calc: " + (DmgToDeal).ToString() + ", TIME:" + (3-timeToDisappear).ToString());
                    // Ranger bullets grow stronger with flight time, (3 - remaining) / 15. After
                    // 1.5 s, 100 becomes (int)(100 * 1.1) = 110, and the most it can gain is 20%
                    // at 3 s.
                    DmgToDeal = (int)(DmgToDeal*(1+(3-timeToDisappear)/15));
                    Debug.Log("BulletSeeker::RangerMod: DmgToDeal After calc: " + (DmgToDeal).ToString());

                }
                collision.GetComponent<MonsterEngine>().TakenDamage(DmgToDeal, weaponLevel, defReduction, resisReduction, elementalDmg, isCritical, critDamage, dmgToMonsters, dmgToBosses);
            }
            // Set before Destroy, because the object only goes at frame end and further trigger
            // events would hit again.
            alreadyTouched = true;
            Destroy(gameObject);
        }

    }
}
