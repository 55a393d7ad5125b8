/// <summary>
/// Builds a new WeaponData from a weapon's icon name, with damage scaled by rarity. The
/// one-argument form draws the rarity from MAIN_VAR. The result has id 0 and no shell options.
/// </summary>
public class WeaponDictionary
{
    // base stats of a weapon at a random rarity
    public WeaponData GetWeaponBaseStatsByName(string iconName)
    {
        return GetWeaponBaseStatsByName(iconName, MAIN_VAR.GetRandomRarity());
    }

    /// <summary>
    /// Only bow1 is known; any other name gives null. Rarity 3 gives dmg 100 + 20 × 3 = 160.
    /// </summary>
    public WeaponData GetWeaponBaseStatsByName(string iconName, int rarity)
    {
        switch (iconName)
        {
            case "bow1":
                return new WeaponData
                {
                    name = "Beginner's Bow",
                    type = "Bow",
                    iconNameRsrc = "bow1",
                    dmg = 100 + 20 * rarity,
                    hitRate = 70,
                    critChance = 15,
                    critDamage = 130,
                    softChance = 10,
                    softDamage = 30,
                    rarityLevel = rarity,
                    shellType = "No shell"
                };
            default:
                return null;
        }
    }
}
