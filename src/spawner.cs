/*
 * Every 5 seconds of scaled time, spawns a randomly chosen prefab from enemies at SpawnPos, with
 * no end. The integer Random.Range excludes enemies.Length, so each index it returns is valid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spawner : MonoBehaviour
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
        while (true)
        {
            yield return new WaitForSeconds(5);
            int random = Random.Range(0, enemies.Length);
            Instantiate(enemies[random], SpawnPos.position, Quaternion.identity);
        }
    } 
}
