using UnityEngine;

public class DamageDisplayFlow : MonoBehaviour
{
    private float speed = 7f;
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += transform.up * speed * Time.deltaTime;
        if (speed > 0.5f)
        {
            speed *= 0.985f;
        }

    }
}
