/*
 * Every 10 seconds, starting after 5, drops amount meteors around the player's position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MeteorsSpawner : MonoBehaviour
{
    public GameObject MeteorPrefab;
    Transform playerTr;
    public int amount=5;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("SpawnMeteors", 5f, 10f);

    }

    void SpawnMeteors()
    {
        // The player's Transform is looked up again at every wave.
        playerTr = GameObject.FindGameObjectWithTag("Player").transform;
        StartCoroutine("CorSpawnMeteors");
    }
    IEnumerator CorSpawnMeteors()
    {
        //yield already here, need to get data about player
        yield return new WaitForSeconds(0.1f);
        for(int i =0; i < amount; i++)
        {
            Vector2 mObjPos = new Vector2(playerTr.position.x, playerTr.position.y);
            // Normalizing the random point puts every meteor exactly 5 units from the player, at a
            // random angle.
            Vector2 randomPoint = Random.insideUnitCircle.normalized * 5;
            mObjPos += randomPoint;
            Instantiate(MeteorPrefab, mObjPos, Quaternion.identity);
        }
    }
}
