/*
 * Streams ground segments under the player. When the player has moved one extent (64 units) past a
 * segment, that segment spawns one new segment four extents ahead. At two extents past, it returns
 * itself to the memory pool. The segment indices come from the static createList, a batch of ten
 * consecutive indices starting at the controller's theGroundNum, and each spawned index is removed
 * from the batch.
 */
using System.Collections.Generic;
using UnityEngine;

public class TheGround : MonoBehaviour,IPool
{
    internal  static List<TheGround> theGroundlist=new List<TheGround>();
    int theGroundNum;
    internal static float extent = 64;
    /// <summary>
    /// This flag is cleared after the first spawn, so each segment creates at most one successor.
    /// </summary>
    bool canCreateTheGround = true;
    internal static List<int> createList = new List<int>();
    private void Awake()
    {
    }
    void Start ()
    {
        
    }
	
	void Update ()
    {
        if (Player.instance.transform.position.z - transform.position.z >= extent && canCreateTheGround)//如果超出固定距离时
        {
            if (createList.Count==0)
            {
                GetCreateList();
                // For example, with theGroundNum 10 the batch is 10 to 19, and this step drops 10,
                // leaving 11 to 19 to pick from.
                createList.RemoveAt(0);
            }
            int createNum = createList[Random.Range(0, createList.Count)];
            // If the first remaining entry equals the controller's current number, that number
            // overrides the random pick.
            if (createList[0]== GameController.instance.theGroundNum)
            {
                createNum = GameController.instance.theGroundNum;
            }
            CreateTheGround(transform.localPosition + Vector3.forward * extent * 4, createNum, true);
            canCreateTheGround = false;
        }
        if (Player.instance.transform.position.z - transform.position.z >= extent*2)//如果超出固定距离时销毁自己
        {
            DesTheGround();
        }
    }
    public static void GetCreateList()
    {
        createList.Clear();
        for (int index = 0; index < 10; index++)
        {
            createList.Add(GameController.instance.theGroundNum + index);
        }
    }
    /// <summary>
    /// When notReStart is false, the segment is placed but is not tracked, is not taken off
    /// createList, and never spawns further segments.
    /// </summary>
    public static void CreateTheGround(Vector3 pos, int index,bool notReStart)//创建方块
    {
        //先从内存池取出 没有时再创建
        TheGround ground = MemoryPool.OutMemoryPool<TheGround>(index, GameController.instance.theGroundController);
        if (ground == null)
        {
            GameObject theGroundChild = Instantiate(ResManage.theGround[index]);
            ground = theGroundChild.AddComponent<TheGround>();
            ground.theGroundNum = index;
            theGroundChild.transform.parent = GameController.instance.theGroundController;
        }
        // A pooled segment may come back with the flag cleared, so it is reset here before reuse.
        ground.canCreateTheGround = true;
        ground.transform.localPosition = pos;
        if (notReStart)
        {
            createList.Remove(index);
            theGroundlist.Add(ground);
        }
        else
        {
            ground.canCreateTheGround = false;
        }
    }
    internal void DesTheGround()//从对象池移除方块
    {
        theGroundlist.Remove(this);
        MemoryPool.InMemoryPool(this);
    }
    public int GetIndex()
    {
        return theGroundNum;
    }
    Transform IPool.transform
    {
        get
        {
            return transform;
        }
    }
}
