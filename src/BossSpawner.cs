/*
 * Waits 60 seconds of scaled time, so a paused game delays it. Then it spawns one randomly chosen
 * prefab from enemies at SpawnPos, with no rotation, and does this only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossSpawner : MonoBehaviour
{
    public Transform SpawnPos;
    public GameObject[] enemies;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnCD());
    }

    IEnumerator SpawnCD()
    {
        
        yield return new WaitForSeconds(60);
        int random = Random.Range(0, enemies.Length);
        Instantiate(enemies[random], SpawnPos.position, Quaternion.identity);
    } 
}
