/*
 * Writes a damage value into a UI Text, showing MISS for zero or less, in magenta for crits and
 * blue otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageNumber : MonoBehaviour
{
    public Text text;

    public void SetDamageNumber(int damage, bool isCrit)
    {

        if (damage <= 0)
        {
            this.text.text = "MISS";
        }
        else
        {
            this.text.text = damage.ToString("");
        }

        if (isCrit)
        {
            text.color = Color.magenta;
        }
        else
        {
            text.color = Color.blue;
        }
    }


}
