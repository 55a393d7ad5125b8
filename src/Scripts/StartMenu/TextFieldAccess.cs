using UnityEngine;
using UnityEngine.UI;
public class TextFieldAccess : MonoBehaviour //used for start menues cost panel
{
    public Text need, have, quantity, title, additional;
    public Image image;
}
