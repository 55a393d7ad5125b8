/// <summary>
/// A specialist's stored record: identity, element, icon, job level and experience, perfection and
/// upgrade, per-stat perfection points, four resistances and four skill levels. It holds no logic.
/// </summary>
[System.Serializable]
public class SpecialistData
{
    public int id;
    public string name;
    public string fairyElement;
    public string iconNameRsrc;
    public int jobExp;
    public int jobLevel;
    public int perfection;
    public int upgrade;

    // perfection points
    public int PDamage;
    public int PDefence;
    public int PElement;
    public int PEnergy;
    public int PFire;
    public int PWater;
    public int PLight;
    public int PShadow;

    public int resFire;
    public int resWater;
    public int resLight;
    public int resShadow;

    // skill levels
    public int SLDamage;
    public int SLDefence;
    public int SLElement;
    public int SLEnergy;
}
