using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ObjectPoolItem
{
    public GameObject objectToPool;
    public int amountToPool;
}

/// <summary>
/// Copies each prefab its amount of times at start, the copies inactive under the pooler, and
/// hands out an inactive copy on request, making another when all are out.
/// </summary>
public class ObjectPooler : MonoBehaviour
{
    public static ObjectPooler SharedInstance;

    [SerializeField] private List<ObjectPoolItem> m_itemsToPool;

    private List<List<GameObject>> m_pooledObjects;

    protected virtual void Awake()
    {
        SharedInstance = this;
    }

    void Start()
    {
        m_pooledObjects = new List<List<GameObject>>();
        foreach (ObjectPoolItem item in m_itemsToPool)
        {
            List<GameObject> pool = new List<GameObject>();
            for (int i = 0; i < item.amountToPool; i++)
                pool.Add(MakeCopy(item));
            m_pooledObjects.Add(pool);
        }
    }

    GameObject MakeCopy(ObjectPoolItem item)
    {
        GameObject copy = Instantiate(item.objectToPool, transform);
        copy.SetActive(false);
        return copy;
    }

    public GameObject GetPooledObject(int index)
    {
        foreach (GameObject pooled in m_pooledObjects[index])
        {
            if (!pooled.activeInHierarchy)
                return pooled;
        }

        GameObject copy = MakeCopy(m_itemsToPool[index]);
        m_pooledObjects[index].Add(copy);
        return copy;
    }
}
