using UnityEngine;

/// <summary>
/// 内存池中的物体
/// </summary>
public interface IPool
{
    Transform transform { get; }
    int GetIndex();     //物体的索引
}
