using UnityEngine;

/// <summary>
/// Keeps the camera at a fixed offset behind the player and turns its yaw back to zero while a run
/// is active.
/// </summary>
public class CameraController : MonoBehaviour
{
    public static CameraController instance;

    internal Vector3 dir;            //距离
    float x;

    void Start()
    {
        instance = this;
    }
    void Update()
    {
#if UNITY_EDITOR
        // An editor shortcut that clears all saved progress.
        if (Input.GetKeyDown(KeyCode.S))
        {
            PlayerPrefs.DeleteAll();
        }
#endif
    }
    void FixedUpdate()
    {
        // dir stays zero until AffirmDir runs, so the camera does not follow before the first
        // offset is captured.
        if (dir != Vector3.zero)
        {
            Vector3 pos = Player.instance.transform.position - dir;
            // x closes a tenth of the gap to the player each physics step, so sideways motion lags
            // while y and z track exactly.
            x += (Player.instance.transform.position.x - transform.position.x) * 0.1f;
            transform.position = new Vector3(x, pos.y, pos.z);
        }
        //注视玩家
        if (GameController.instance.isGaming)
        {
            //先左转
            if (transform.eulerAngles.y > 1 && transform.eulerAngles.y < 180)
            {
                // Yaw from 1 to 180 degrees turns back at 0.5 degrees per physics step; the last
                // branch snaps anything within a degree of zero to exactly zero.
                transform.eulerAngles -= new Vector3(0, 0.5f);
            }
            //在右转
            else if (transform.eulerAngles.y < 359 && transform.eulerAngles.y > 180)
            {
                transform.eulerAngles += new Vector3(0, 0.5f);
            }
            //归位
            else
            {
                transform.eulerAngles = new Vector3(0, 0);
            }
        }
    }

    //第一次确定方向
    internal void AffirmDir()
    {
        x = transform.position.x;
        dir = Player.instance.transform.position - transform.position;
        GameController.instance.isGaming = true;
    }
}
