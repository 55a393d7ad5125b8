/*
 * Fires the boss's ranged attack. Once a second it spawns a bullet aimed along its LookAtPlayer
 * child, launches it at speed 10 and gives it 8 to 12 damage.
 */
using UnityEngine;

public class RaidBossCubeSlimeSkills : MonoBehaviour
{
    public GameObject BulletTexture;
    /// <summary>
    /// Starting at 1 makes the first shot come one second after spawn.
    /// </summary>
    float timer = 1f;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (timer <= 0)
        {
            LookAtPlayer lap = GetComponentInChildren<LookAtPlayer>();

            float angle = lap.angle;
            
            GameObject bullet = Instantiate(BulletTexture, new Vector3(transform.position.x, transform.position.y, transform.position.z), lap.transform.rotation);

            transform.rotation = Quaternion.Euler(0f, 0f, angle);
            bullet.GetComponent<Rigidbody2D>().velocity = transform.right * 10;

            // The integer overload of Random.Range excludes the upper bound, so the damage is 8
            // through 12.
            bullet.GetComponent<BulletSeeker>().DmgToDeal = Random.Range(8, 13);
            timer = 1f;
        }
        else
        {
            timer -= Time.deltaTime;
        }
    }
}
