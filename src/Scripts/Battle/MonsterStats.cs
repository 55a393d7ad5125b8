/*
 * Holds one monster's combat numbers, which SetMonsterStats fills in a single call.
 */
using UnityEngine;

public class MonsterStats : MonoBehaviour
{
    public int maxHP;
    public int hp;
    
    public int level;

    public int def;
    public int defLevel;

    public int dmg;
    public int dmgLevel;

    public int critReduction;

    public float speed;

    public float atkSpeed;

    public void SetMonsterStats(int maxHp, float speed, int def, int defLevel, int level, float atkSpeed, int dmg, int dmgLevel, int critReduction)
    {
        // Current hp starts at maxHp, so every call also restores full health.
        hp = maxHp;
        this.maxHP = maxHp;
        this.speed = speed;
        this.def = def;
        this.defLevel = defLevel;
        this.level = level;
        this.atkSpeed = atkSpeed;
        this.dmg = dmg;
        this.dmgLevel = dmgLevel;
        this.critReduction = critReduction;
    }
}
