/*
 * Applies player hits to a monster's MonsterStats, spawns a floating damage number, ends the raid
 * as won when a boss dies, and briefly jitters the monster's position. TakenDamage is the entry
 * point. It records startingPos and starts Shake, which raises isShaking so that Update offsets
 * the position randomly around that point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterEngine : MonoBehaviour
{
    public GameObject DamageDisplayer;
    float shakePower = 0.1f;
    MonsterStats MS;
    bool isShaking;
    Vector3 startingPos;
    public bool isBoss;


    // Start is called before the first frame update
    void Start()
    {
        MS = GetComponent<MonsterStats>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isShaking)
        {
            transform.position = startingPos + Random.insideUnitSphere * shakePower;
        }
    }

    /// <summary>
    /// Only the damage, weapon level, crit flag, crit damage and the two bonus percentages enter
    /// the calculation. For example, 100 damage with dmgToBosses 20 adds 20, giving 120.
    /// </summary>
    public void TakenDamage(int dmgToDeal, int weaponLevel, int defReduction, int resisReduction, int elementalDmg, bool isCrit, int critDamage, int dmgToMonsters, int dmgToBosses)
    {
        if (isBoss)
        {
            dmgToDeal += (int)(dmgToDeal * (dmgToBosses / 100f));
        }
        else
        {
            dmgToDeal += (int)(dmgToDeal * (dmgToMonsters / 100f));
        }

        if (isCrit)
        {
            // A crit subtracts a share of its crit damage, scaled by the monster's critReduction
            // percentage.
            dmgToDeal -= (int)(critDamage*MS.critReduction/100f);
        }

        int finalDef = MS.def;

        int levelDifference = weaponLevel - MS.defLevel;

        // The level gap is applied to one side only. A higher weapon level scales the damage,
        // while an equal or lower level scales the monster's defense by the gap's absolute value.
        if (levelDifference > 0)
        {
            dmgToDeal = (int)(dmgToDeal * MAIN_VAR.CalculateLevelMultiplier(levelDifference));
        }
        else
        {
            finalDef = (int)(finalDef * MAIN_VAR.CalculateLevelMultiplier(-levelDifference));
        }

        int result = dmgToDeal - finalDef;
        
        if (result <= 0)
        {
            // Hits that defense fully absorbs still deal an integer from 1 to 4, because
            // Random.Range's int overload excludes its upper bound.
            result = Random.Range(1, 5);
        }
        MS.hp -= result;

        DamageNumber dn = Instantiate(DamageDisplayer, transform.position, new Quaternion(), GameObject.Find("LevelManager").transform).GetComponent<DamageNumber>();
        dn.SetDamageNumber(result, isCrit);

        if (MS.hp <= 0)
        {
            if (isBoss)
            {
                GameObject.Find("LevelManager").GetComponent<FinishRaidSystem>().FinishRaid(true);
            }
            // Destroy takes effect at the end of the frame, so the lines below still run on this
            // instance.
            Destroy(gameObject);
        }
        startingPos = transform.position;
        StartCoroutine("Shake", isCrit);
    }

   

    public void HealPercent(int percent)
    {
        // Heals a share of maximum HP, then clamps it: with maxHP 200 and percent 25, the heal
        // adds 50.
        MS.hp += (int)(MS.maxHP*percent/100f);
        if (MS.hp > MS.maxHP)
        {
            MS.hp = MS.maxHP;
        }
    }
    IEnumerator Shake(bool isCrit)
    {
        float time;
        // Crits shake twice as long and twice as hard as normal hits.
        if (isCrit)
        {
            time = 0.4f;
            shakePower = 0.2f;
        }
        else
        {
            time = 0.2f;
            shakePower = 0.1f;
        }
        isShaking = true;
        yield return new WaitForSeconds(time);
        isShaking = false;
    }
}
