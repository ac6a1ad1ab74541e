/*
 * Keeps released IPool objects for reuse in one static list. InMemoryPool stores an object and
 * reparents it under a lazily created MemoryPool holder that is deactivated on creation, so pooled
 * objects are inactive in the hierarchy. OutMemoryPool hands back the first stored object of the
 * requested type whose index matches, moving it under the given parent.
 */
using UnityEngine;
using System.Collections.Generic;



public class MemoryPool : MonoBehaviour
{
    //列表 储存池
    public static List<IPool> PoolList = new List<IPool>();


    //单例模式
    static MemoryPool _instance;

    public static MemoryPool instance
    {
        get
        {

            if (_instance == null)
            {
                GameObject go = new GameObject("MemoryPool");
                _instance = go.AddComponent<MemoryPool>();
                go.SetActive(false);
            }
            return _instance;
        }
    }

    public static void InMemoryPool(IPool pool)
    {
        PoolList.Add(pool);
        pool.transform.parent = instance.transform;     //添加为内存池的子物体
    }

    /// <summary>
    /// 找到索引相同的物体
    /// </summary>
    /// <typeparam name="T">类型</typeparam>
    /// <param name="index">索引</param>
    /// <param name="parent">父物体</param>
    /// <returns></returns>
    public static T OutMemoryPool<T>(int index, Transform parent) where T : IPool
    {
        for (int i = 0; i < PoolList.Count; i++)
        {
            IPool pool = PoolList[i];
            if (pool is T)
            {
                T t = (T)pool;
                if (t.GetIndex() == index)
                {
                    t.transform.parent = parent;    //取出物体
                    // The method returns right after RemoveAt, so the shifted list is never
                    // iterated further.
                    PoolList.RemoveAt(i);           //取出后 将其从储存站中移除
                    return t;
                }
            }
        }
        // When no object matches, this returns default(T), which is null for reference types, so
        // the caller gets nothing to reuse.
        return default(T);
    }
}
