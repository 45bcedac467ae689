/*
 * Spawns an enemy whenever the TIME value in PlayerPrefs reaches the next due time: first 4 units
 * after start, then every spawnDuration.
 */
using UnityEngine;

public class spawnEnemys : MonoBehaviour {

    public GameObject[] spawnPoints;
    public GameObject enemy;

    private int random;
    private float timeToSpawn;
    public float spawnDuration = 3.0f;

	// Use this for initialization
	void Start () {
        timeToSpawn = PlayerPrefs.GetInt("TIME", 0) + 4f;
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("TIME", 0) >= timeToSpawn)
        {
            // The integer overload excludes 31, so the index runs from 0 to 29 and spawnPoints
            // needs at least 30 entries.
            random = Random.Range(1, 31);
            Instantiate(enemy, spawnPoints[random - 1].transform.position, Quaternion.identity);
            timeToSpawn = PlayerPrefs.GetInt("TIME", 0) + spawnDuration;
        }
    }
}
