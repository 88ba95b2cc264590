/*
 * Reuses copies of one prefab. GetObjectPool creates a new GameObject holding a Pool for the
 * prefab. GetInstance reactivates the first inactive copy, or creates a new child copy when every
 * copy is active. A caller hands a copy back by deactivating it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pool : MonoBehaviour
{
    private GameObject prefab;
    private List<GameObject> instanceList = new List<GameObject>();

    // プレハブ用のプールを作る
    public static Pool GetObjectPool(GameObject prefab)
    {
        GameObject poolObject = new GameObject(prefab.name + "Pool");
        Pool pool = poolObject.AddComponent<Pool>();
        pool.prefab = prefab;
        return pool;
    }

    // 使っていないインスタンスを返す。無ければ新しく作る
    public GameObject GetInstance()
    {
        foreach (GameObject obj in instanceList)
        {
            if (!obj.activeSelf)
            {
                obj.SetActive(true);
                return obj;
            }
        }

        GameObject newObject = Instantiate(prefab, transform);
        instanceList.Add(newObject);
        return newObject;
    }
}
