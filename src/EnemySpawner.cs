/// <summary>
/// Spawns waves of random enemy prefabs at random spawn points while the player stays in this
/// object's trigger, and destroys itself once its wave count is used up. Each physics step with the
/// player inside starts a Spawn coroutine, but the wait flag makes all but the first exit at once,
/// so only one wave is pending at a time.
/// </summary>
[System.Serializable]
public class EnemySpawner : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform[] spawnPoints;
    public UnityEngine.GameObject[] enemyPrefabs;
    public int amountEnemies = 20;
    public int yieldTimeMin = 2;
    public int yieldTimeMax = 5;
    public int enemiesToSpawnAtTheSameTime = 1;

    private bool wait;

    public UnityEngine.MeshRenderer[] disableRenderers;
    public virtual void Start()
    {
        // Hides the listed meshes when the scene starts; their objects stay in place but are not
        // drawn.
        for (int r = 0; r < disableRenderers.Length; r++) disableRenderers[r].enabled = false;
    }

    public virtual void OnTriggerStay(UnityEngine.Collider other)
    {
        if (other.CompareTag("Player")) StartCoroutine_Auto(Spawn());
    }

    public virtual System.Collections.IEnumerator Spawn()
    {
        if (!wait)
        {
            if (amountEnemies > 0)
            {
                wait = true;
                // The integer overload of Random.Range excludes the maximum, so with the defaults
                // 2 and 5 the delay is 2, 3 or 4 seconds.
                yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(yieldTimeMin, yieldTimeMax));
                for (int i = 0; i < enemiesToSpawnAtTheSameTime; i++)
                {
                    UnityEngine.GameObject enemyToSpawn = enemyPrefabs[UnityEngine.Random.Range(0, enemyPrefabs.Length)];
                    UnityEngine.Transform spawnPoint = spawnPoints[UnityEngine.Random.Range(0, spawnPoints.Length)];
                    UnityEngine.Object.Instantiate(enemyToSpawn, spawnPoint.position, spawnPoint.rotation);
                }
                // The count is per wave, not per enemy: with 20 waves and 3 enemies at the same
                // time, up to 60 enemies appear.
                amountEnemies--;
                wait = false;
            }
            else
            {
                // Once the count reaches zero, the next player contact removes the whole spawner
                // object.
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }

    public virtual void Main()
    {
    }

}
