/*
 * Each frame turns this object about z to face objectToLookAt, which must be set while this runs.
 */
using UnityEngine;

public class LookAtObject : MonoBehaviour
{
    public GameObject objectToLookAt;

    void Update()
    {
        Vector3 target = objectToLookAt.transform.position;
        float angle = Mathf.Atan2(target.y - transform.position.y, target.x - transform.position.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
    }
}
