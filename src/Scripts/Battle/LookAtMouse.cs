/*
 * Each frame turns this object about z to face the mouse's world point. It keeps the angle, in
 * degrees from -180 to 180, in a public field.
 */
using UnityEngine;

public class LookAtMouse : MonoBehaviour
{
    public float angle;

    void Update()
    {
        Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        angle = Mathf.Atan2(worldPoint.y - transform.position.y, worldPoint.x - transform.position.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
    }
}
