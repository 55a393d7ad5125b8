/*
 * Controls a piece shed by the cube slime boss. It flies along its facing at speed 10 for one
 * second. It then enables LookAtObject aimed at the boss and creeps back at 0.5. Touching the boss
 * while returning heals it through HealPercent(10) and removes the piece.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaidBossCubeSlimeDroopedParts : MonoBehaviour
{
    bool isComingBack;
    public Rigidbody2D RB;
    LookAtObject loa;
    GameObject boss;
    // Start is called before the first frame update
    void Start()
    {
        // Takes the first Monster-tagged object whose name contains boss_cube, and boss stays null
        // if none matches.
        GameObject[] list =  GameObject.FindGameObjectsWithTag("Monster");
        foreach (GameObject ob in list)
        {
            if (ob.name.Contains("boss_cube"))
            {
                boss = ob;
                break;
            }
        }
        RB = GetComponent<Rigidbody2D>();
        loa = GetComponent<LookAtObject>();
        loa.objectToLookAt = boss;

        StartCoroutine("PrePhase");

    }

    // Update is called once per frame
    void Update()
    {
        if (!isComingBack)
        {
            // transform.right follows LookAtObject's rotation once it is enabled, which is what
            // steers the return toward the boss.
            RB.velocity = transform.right * 10; 
        }
        else
        {
            RB.velocity = transform.right * 0.5f;
        }
    }

    IEnumerator PrePhase()
    {
        //wait for animation
        yield return new WaitForSeconds(1f);
        RB.velocity = Vector2.zero;
        loa.enabled = true;
        isComingBack = true;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Contacts during the outward flight are ignored.
        if (!isComingBack)
        {
            return;
        }
        if (collision.name.Equals(boss.name))
        {
            boss.GetComponent<MonsterEngine>().HealPercent(10);
            Destroy(gameObject);
        }

    }

}
