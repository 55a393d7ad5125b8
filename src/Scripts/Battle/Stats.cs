/*
 * Holds the player's current HP and MP, both set from MAIN_VAR's computed maxima, and keeps the HP
 * slider and label in step. TakeDamage subtracts incoming damage, meaning physical damage minus
 * the defense for its attack type plus elemental damage cut by the matching resistance. It also
 * flashes the sprite red and ends the raid as lost once HP reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{
    public LevelManager LM;
    public int curHP;
    public int curMP;
    public Slider sliderHP;
    public Text textHP;

    void Start()
    {
        curHP = MAIN_VAR.CalcMaxHP;
        curMP = MAIN_VAR.CalcMaxMP;

        sliderHP.maxValue = MAIN_VAR.CalcMaxHP;
        sliderHP.value = curHP;
        textHP.text = curHP + "/" + MAIN_VAR.CalcMaxHP;
    }

    public void TakeDamage(int dmg, string type, int elementDmg, string elementType)
    {
        StartCoroutine("MakeRedCharacter");
        float def = 0;
        float eDmg = elementDmg;
        // An unmatched type or element string leaves def or resis at 0.
        switch (type)
        {
            case "Melee":
                def = MAIN_VAR.CalcDefMelee;
                break;
            case "Ranged":
                def = MAIN_VAR.CalcDefRanged;
                break;
            case "Magic":
                def = MAIN_VAR.CalcDefMagic;
                break;
        }
         float resis = 0;
        switch (elementType)
        {
            case "Fire":
                resis = MAIN_VAR.CalcResFire;
                break;
            case "Water":
                resis = MAIN_VAR.CalcResWater;
                break;
            case "Light":
                resis = MAIN_VAR.CalcResLight;
                break;
            case "Shadow":
                resis = MAIN_VAR.CalcResShadow;
                break;
        }
        // Resistance works as a percentage: 50 elemental damage against 20 resistance leaves 40.
        // Resistance above 100 would make this negative, which the clamp below sets to 0.
        eDmg *= (100 - resis) / 100f; //*multiplier
        if (eDmg < 0)
        {
            eDmg = 0;
        }
        float res = dmg - def + eDmg;

        


        // Only negative results are replaced with 1 to 4; a result of exactly 0 deals no damage.
        if (res < 0)
        {
            res = Random.Range(1, 5);
        }
        // The cast drops any fractional part of the damage.
        curHP -= (int)res; 
        textHP.text = curHP + "/" + MAIN_VAR.CalcMaxHP;
        sliderHP.value = curHP;


        if (curHP <= 0)
        {
            Die();
        }
    }
    IEnumerator MakeRedCharacter()
    {
        GetComponent<SpriteRenderer>().color = Color.red;
        yield return new WaitForSeconds(0.5f);
        GetComponent<SpriteRenderer>().color = Color.white;
    }

    void Die()
    {
        LM.GetComponent<FinishRaidSystem>().FinishRaid(false);
    }
}
