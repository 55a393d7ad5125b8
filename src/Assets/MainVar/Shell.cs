/// <summary>
/// One shell option: grade letter, stat name, value, and whether it is a percentage.
/// </summary>
[System.Serializable]
public class Shell
{
    public string optionType;
    public string optionName;
    public int value;
    public bool isPercent;
}
