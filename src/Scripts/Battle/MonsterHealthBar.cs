using UnityEngine;

public class MonsterHealthBar : MonoBehaviour
{
    public GameObject HealthBar;
    MonsterStats MS;
    float scaleHP = 1; // Start is called before the first frame update
    void Start()
    {
        MS = GetComponent<MonsterStats>();
    }

    // Update is called once per frame
    void Update()
    {
        // The float cast keeps the ratio fractional. The bar shrinks only along x.
        scaleHP = (float)MS.hp / MS.maxHP;
        HealthBar.transform.localScale = new Vector3(scaleHP, 1, 1);
    }
}
