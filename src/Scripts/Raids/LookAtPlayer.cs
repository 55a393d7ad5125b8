/*
 * Each frame finds the object tagged Player and turns this one about z to face it, storing the
 * angle in degrees.
 */
using UnityEngine;

public class LookAtPlayer : MonoBehaviour
{
    public float angle;

    void Update()
    {
        Vector3 target = GameObject.FindGameObjectWithTag("Player").transform.position;
        angle = Mathf.Atan2(target.y - transform.position.y, target.x - transform.position.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
    }
}
