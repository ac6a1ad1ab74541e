/*
 * Moves the ship sideways and reacts to its trigger contacts, steered by GameController's
 * isGameStart, isGaming and isGameOver flags. After start is pressed and before play begins, it
 * asks the camera each frame to fix its direction. During play a held pointer shifts the
 * root-level follow point by the drag's share of the screen width times the UI sensitivity, and
 * the ship closes a fifth of the x gap each frame. A barrier ends the game, a gold adds one and
 * bursts, and a brand spawns its marker.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player instance;
    public static float playerHight = 2;        //飞行高度
    public Transform point;                     //跟随点
    float mouseX;                               //上一帧的触摸位置

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        //开始按钮按下后 确定相机方向 开始游戏
        if (GameController.instance.isGameStart && !GameController.instance.isGaming && !GameController.instance.isGameOver)
        {
            CameraController.instance.AffirmDir();
        }
        if (GameController.instance.isGaming)
        {
            if (Input.GetMouseButtonDown(0))
            {
                mouseX = Input.mousePosition.x;
            }
            // A drag across the whole screen moves the point 10 units at sensitivity 1.
            if (Input.GetMouseButton(0))
            {
                point.position += Vector3.right * (Input.mousePosition.x - mouseX) / Screen.width * 10 * UIController.instance.sensitivity;
                mouseX = Input.mousePosition.x;
            }
            //飞船跟随 每帧靠近五分之一
            transform.position += Vector3.right * (point.position.x - transform.position.x) * 0.2f;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!GameController.instance.isGaming)
            return;
        if (other.GetComponent<Barrier>())          //撞到障碍
        {
            GameController.instance.isGaming = false;
            GameController.instance.isGameOver = true;
            // With the collider off, the wreck fires no more contacts.
            GetComponent<CapsuleCollider>().enabled = false;
            GameController.instance.GameOver();
        }
        else if (other.name == "Gold")              //金币
        {
            GameController.instance.gold += 1;
            other.gameObject.SetActive(false);
            Instantiate(ResManage.goldBoom).transform.position = other.transform.position;
        }
        else if (other.GetComponent<Brand>())       //超过平均分
        {
            Instantiate(ResManage.exceedBrand).transform.position = other.transform.position;
        }
    }
}
