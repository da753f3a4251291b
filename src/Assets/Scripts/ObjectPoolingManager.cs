using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolingManager : MonoBehaviour
{
    public static ObjectPoolingManager SharedInstance;

    // Template projectile the pooled shots are copied from
    public GameObject mainProjectile;
    public int amountToPool = 10;
    private List<GameObject> pooledPlayerShots = new List<GameObject>();

    void Awake()
    {
        SharedInstance = this;
    }

    // Start is called after Shooting has set up the template
    void Start()
    {
        for (int i = 0; i < amountToPool; i++)
        {
            var shot = Instantiate(mainProjectile, transform.position, Quaternion.identity);
            shot.SetActive(false);
            pooledPlayerShots.Add(shot);
        }
    }

    // Returns a shot not in flight, or null when all are
    public GameObject GetPooledPlayerShot()
    {
        return pooledPlayerShots.Find(shot => !shot.activeInHierarchy);
    }
}
