/*
 * Holds the two audio sources and the clips that other scripts play. They reach them through the
 * static instance that Awake sets, so the last AudioController to wake is the one used.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static AudioController instance;
    public AudioSource audioSource;         //音效
    public AudioSource BGMaudioSource;      //背景音乐
    public AudioClip lvUp;                  //升级
    public AudioClip startGame;             //开始游戏
    public AudioClip reStart;               //复活倒计时
    public AudioClip reStartOver;           //复活
    public AudioClip shipFly;               //起飞
    public AudioClip UIChange;              //切换窗口
    public AudioClip getGold;               //金币
    public AudioClip getEx;                 //经验
    public AudioClip newShip;               //新飞船

    void Awake()
    {
        instance = this;
    }
}
