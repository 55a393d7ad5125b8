/// <summary>
/// A named amount of one upgrade material.
/// </summary>
[System.Serializable]
public class MaterialData
{
    public string name;
    public int quantity;
}
