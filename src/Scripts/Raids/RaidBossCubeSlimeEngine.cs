/*
 * Changes the cube slime boss's sprite as its HP percentage falls through 20-point bands. It
 * spawns slime parts once, the first time each lower band is reached. MonsterStats and the
 * SpriteRenderer come from the parent, while parts spawn at this object's own position and
 * rotation.
 */
using UnityEngine;

public class RaidBossCubeSlimeEngine : MonoBehaviour
{
    public GameObject PartSlime;
    public Sprite[] BossSprites;

    /// <summary>
    /// These flags are set once and never cleared, so each band's parts are thrown at most once,
    /// even if the boss heals back above it.
    /// </summary>
    bool hp80Activated;
    bool hp60Activated;
    bool hp40Activated;
    bool hp20Activated;

    MonsterStats MS;
    SpriteRenderer SR;
    // Start is called before the first frame update
    void Start()
    {
        MS = GetComponentInParent<MonsterStats>();
        SR = GetComponentInParent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        float percentage = (float)MS.hp / MS.maxHP * 100;
        // The comparisons are strict, so at exactly 80, 60, 40 or 20 percent no branch runs and
        // the sprite stays as it was.
        if (percentage > 40)
        {
            if (percentage > 60)
            {
                if (percentage > 80)
                {
                    //playSprite1
                    SR.sprite = BossSprites[0];
                }
                else if (percentage < 80)
                {
                    //playSprite2
                    SR.sprite = BossSprites[1];
                    if (!hp80Activated) 
                    {
                        // Lower bands throw fewer parts: 5, then 4, 3 and 2.
                        ThrowParts(5);
                        hp80Activated = true;
                    }
                }
            }
            else if (percentage < 60)
            {
                //playSprite3
                SR.sprite = BossSprites[2];
                if (!hp60Activated)
                {
                    ThrowParts(4);
                    hp60Activated = true;
                }
            }
        }
        else
        {
            if (percentage > 20)
            {
                if (percentage < 40)
                {
                    //playSprite4
                    SR.sprite = BossSprites[3];
                    if (!hp40Activated)
                    {
                        ThrowParts(3);
                        hp40Activated = true;
                    }
                }
            }
            else if (percentage < 20)
            {
                //playSprite5
                SR.sprite = BossSprites[4];
                if (!hp20Activated)
                {
                    ThrowParts(2);
                    hp20Activated = true;
                }
            }
        }
    }

    void ThrowParts(int quantity)
    {
        for (int i = 0; i < quantity; i++)
        {
            float angle;
            angle = Random.Range(-180f, 180f);

            // Each part spawns at the current rotation before a new random one is set, so the
            // first part of a call uses whatever rotation the previous call left.
            Instantiate(PartSlime, transform.position, transform.rotation);

            transform.rotation = Quaternion.Euler(0f, 0f, angle);
        }
    }
}
