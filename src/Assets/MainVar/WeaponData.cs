/*
 * A weapon's record: identity, icon, combat stats, rarity and upgrade levels, and shell options.
 * The options list starts empty rather than null.
 */
using System.Collections.Generic;

[System.Serializable]
public class WeaponData
{
    public int id;
    public string name;
    public string type;
    public string iconNameRsrc;
    public int dmg;
    public int hitRate;
    public int critChance;
    public int critDamage;
    public int softChance;
    public int softDamage;
    public int elementDamage;
    public int rarityLevel;
    public int upgradeLevel;
    public string shellType;
    public List<Shell> shellOptions = new List<Shell>();
}
