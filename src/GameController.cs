/*
 * Runs one game session and the saved player progress. It loads counters from PlayerPrefs at
 * start, builds the first four ground pieces, and then, on each physics step, turns the player's
 * forward distance into score and level progress. Most counters are properties whose setters
 * refresh a UIController label and write PlayerPrefs, so assigning them is how progress gets
 * saved. Level progress drives the ground theme: a new ground is picked 140 steps before a level
 * ends, and the sky, fog and UI colours fade to it when the level completes. When the player dies,
 * one rewarded-ad revive may be offered, and ResurgencePlayer plus a countdown turn an accepted
 * revive back into a running game.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{
    public static GameController instance;
    public Transform theGroundController;                     //地面控制器
    public Material theGroundMaterial;                        //地面色
    public Material skyMaterial;                              //天空色
    #region 变量

    #region 相机参数
    private int _customsLV;                                   //关卡等级
    public int maxCustomsEX;                                  //最大关卡进度
    /// <summary>
    /// 关卡进度
    /// </summary>
    private int _customsEX;                                   //关卡进度
    #endregion
    #region 正常参数
    internal bool isGameStart;          //已经开始游戏
    internal bool isGameOver;           //游戏结束
    internal bool isGaming;             //游戏中
    #endregion

    /// <summary>
    /// Incremented once for each run that really ends, in IEGameOver and in Resurgence(false). It
    /// is static, so it is shared by the class rather than held per instance.
    /// </summary>
    internal static int dieNum;         //上一场的死亡状态  1 撞到 2 坠落

    private int _theGroundNum;          //地面状态

    private int _maxGold;               //最大金币数

    private int _gold;                  //金币数

    private int _maxScore;              //最高分数

    private int _score;                 //分数

    private int _totalScore;            //历史总分

    /// <summary>
    /// Holds at most the two most recent ground numbers. The theGroundNum setter appends to it and
    /// the theGroundNumList setter trims it.
    /// </summary>
    private List<int> _theGroundNumList = new List<int>();            //地面历史
    #endregion
    #region ========================================================游戏参数


    internal int _LV;                                            //球的状态
    private int _myEx;                                            //经验值

    /// <summary>
    /// Experience needed for the next level, set by the LV setter from a fixed table. myEx compares
    /// against it, so LV must be assigned before myEx.
    /// </summary>
    internal int ExLimit;                                 //实际上球的经验限制
    internal static int startScore;

    internal float timeindex = 5;                                 //时间  每3秒改变一次状态的冻结时间
    /// <summary>
    /// Both start at extent - 30 and advance in fixed steps in FixedUpdate. scoredir marks where
    /// the next point is earned (steps of extent / 4) and customsdir where the next progress step
    /// is earned (steps of extent / 40).
    /// </summary>
    internal float scoredir = TheGround.extent - 30;                              //分数方向 用于计算地面得分
    internal float customsdir = TheGround.extent - 30;                            //关卡进度方向 用于计算地面进度

    internal static bool isAddEX;                              //是否可以加入经验

    /// <summary>
    /// dayNum counts distinct login days; day holds the last login date as month * 100 + day,
    /// updated in Awake.
    /// </summary>
    internal int dayNum;                                 //登录的天数
    internal int day;                                    //登录的日期

    private int _gameNum;                                 //游戏的场数
    private float _mean;                                   //平均值

    /// <summary>
    /// Cleared as soon as a revive is offered, so a run gets at most one offer.
    /// </summary>
    internal bool canResurgence = true;                  //免费复活

    /// <summary>
    /// Ground number that ResurgencePlayer recreates; it is updated on load and whenever a level
    /// completes.
    /// </summary>
    public int reTheGroundNum;                            //复活时使用的地面

    /// <summary>
    /// Kept so Resurgence(true) can stop the tick countdown.
    /// </summary>
    private IEnumerator resurgenceCountDown;                   //复活倒计时
    /// <summary>
    /// Non-null only while a colour fade runs; the customsEX setter will not start a second fade
    /// while it is set.
    /// </summary>
    private IEnumerator changeSkyColor;
    #endregion
    #region 变量读取 / 赋值
    internal int customsLV
    {
        get
        {  //关卡等级
            return _customsLV;
        }
        set
        {
            if (_customsLV != value)
            {
                //设置排行当前位置
                UIController.instance.customsLV.text = value.ToString();
                UIController.instance.lastCustomsLV.text = (value + 1).ToString();
                _customsLV = value;
                PlayerPrefs.SetInt("customsLV", value);
                // Level length grows by 10 per level: for example, level 3 gives 190 + 30 = 220
                // progress steps.
                maxCustomsEX = 190 + value * 10;
            }
        }
    }

    internal List<int> theGroundNumList
    {    
        get
        {
            return _theGroundNumList;
        }
        set
        {                //只储存最后两个
            // Only one element is dropped per assignment, which is enough because theGroundNum
            // adds one number at a time.
            if (value.Count > 2)
            {
                value.RemoveAt(0);
            }
            _theGroundNumList = value;
        }
    }

    internal int customsEX
    {
        get
        {
            return _customsEX;
        }
        set
        {  //关卡进度
            if (_customsEX != value)
            {
                #region 提前更换
                // Example: at level 3 (max 220) the next ground is chosen at progress 80, well
                // before the level ends, and TheGround.GetCreateList is then called.
                if (value == maxCustomsEX - 140)
                {                   //换地板
                    // Levels 1 to 5 step through grounds 10, 20, 30, 40 and 50 in order; from
                    // level 6 onward the theme is random.
                    if (customsLV < 6)
                        theGroundNum = customsLV * 10;
                    //超过6 随机
                    else
                    {
                        // Draws a theme from 0 to 5 until it differs from both stored previous
                        // themes (each entry divided by 10). At most two of the six themes are
                        // excluded, so each draw succeeds with probability at least 4/6.
                        while (true)
                        {
                            int num = UnityEngine.Random.Range(0, 6);
                            if (theGroundNumList.Count >= 1)
                            {
                                if (num != theGroundNumList[0] / 10)  //不能重复最后第一个
                                {
                                    if (theGroundNumList.Count >= 2)
                                    {
                                        if (num != theGroundNumList[1] / 10)   //不能重复最后第二个
                                        {
                                            theGroundNum = num * 10;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        theGroundNum = num * 10;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                theGroundNum = num * 10;
                                break;
                            }
                        }
                    }
                    TheGround.GetCreateList();
                }
                #endregion

                #region 改变地板
                // Reaching the level length wraps progress to 0 and applies the ground picked
                // earlier. The sky fade starts only if the colours differ and no fade is running.
                // The ground number is saved and becomes the revive ground, and customsLV++ raises
                // maxCustomsEX.
                if (value == maxCustomsEX)
                {
                    value = 0;

                    //更换地板
                    if (skyMaterial.color != ResManage.skyMaterials[theGroundNum / 10].color && changeSkyColor == null)
                    {
                        changeSkyColor = IEChangeSkyColor(theGroundNum / 10);
                        StartCoroutine(changeSkyColor);
                    }
                    PlayerPrefs.SetInt("theGroundNum", theGroundNum);
                    reTheGroundNum = theGroundNum;
                    customsLV++;          //属性中修改关卡值
                }
                #endregion
                _customsEX = value;
                // Computed after customsLV++, so on a wrap the bar reads 0 against the new, larger
                // maximum.
                UIController.instance.customsEX.fillAmount = (float)value / maxCustomsEX;
            }
        }
    }

    internal int theGroundNum
    {
        get
        {
            return _theGroundNum;
        }
        set
        {
            // Equal values are ignored, so repeating the current ground adds no history entry.
            if (_theGroundNum != value)
            {
                _theGroundNumList.Add(value);
                // Reassigning through the property trims the list back to its last two entries.
                theGroundNumList = _theGroundNumList;
                _theGroundNum = value;
            }
        }
    }

    internal int maxGold
    {
        get
        {
            return _maxGold;
        }
        set
        {
            if (_maxGold != value)
            {
                PlayerPrefs.SetInt("maxGold", value);
                UIController.instance.maxGold.text = value.ToString();
                _maxGold = value;
            }
        }
    }

    internal int gold
    {
        get
        {
            return _gold;
        }
        set
        {
            if (value != _gold)
            {
                // A gold rise of exactly 1 while the start window is hidden (a coin in a run) also
                // adds 1 to maxGold.
                if (value > _gold && !UIController.instance.startWindows.gameObject.activeInHierarchy && (value - _gold) == 1)
                {
                    maxGold++;
                }
                UIController.instance.shopGold.text = value.ToString();
                PlayerPrefs.SetInt("gold", value);
                _gold = value;
            }
        }
    }

    internal int maxScore
    {
        get
        {
            return _maxScore;
        }
        set
        {
            if (_maxScore != value)
            {
                PlayerPrefs.SetInt("maxScore", value);
                UIController.instance.record.text = value.ToString();
                _maxScore = value;
            }
        }
    }

    /// <summary>
    /// Only displayed, never saved. maxScore takes this value when a run ends with a higher score.
    /// </summary>
    internal int score
    {
        get
        {
            return _score;
        }
        set
        {
            if (value != _score)
            {
                UIController.instance.gameScore.text = value.ToString();
                _score = value;
            }
        }
    }

    internal int totalScore
    {
        get
        {
            return _totalScore;
        }
        set
        {
            if (value != _totalScore)
            {
                PlayerPrefs.SetInt("totalScore", value);
                UIController.instance.totalScore.text = value.ToString();
                _totalScore = value;
            }
        }
    }
    #endregion
    //改变地面颜色
    IEnumerator IEChangeSkyColor(int index)
    {
        // Each channel moves one fortieth of its distance to the target per frame, so after 40
        // frames the sky, fog, both level labels, progress bar and ground all reach the new
        // theme's colours. The sky colour is also the fog target, and the ground colour is the
        // target for the UI elements.
        Color sky = (ResManage.skyMaterials[index].color - skyMaterial.color) / 40;
        Color fog = (ResManage.skyMaterials[index].color - RenderSettings.fogColor) / 40;
        Color lv = (ResManage.theGroundMaterial[index].color - UIController.instance.customsLV.color) / 40;
        Color lastLV = (ResManage.theGroundMaterial[index].color - UIController.instance.lastCustomsLV.color) / 40;
        Color exImage = (ResManage.theGroundMaterial[index].color - UIController.instance.customsEX.color) / 40;
        Color ground = (ResManage.theGroundMaterial[index].color - theGroundMaterial.color) / 40;
        int i = 0;
        while (true)
        {
            i++;
            skyMaterial.color += sky;
            RenderSettings.fogColor += fog;
            UIController.instance.customsLV.color += lv;
            UIController.instance.lastCustomsLV.color += lastLV;
            UIController.instance.customsEX.color += exImage;
            theGroundMaterial.color += ground;

            // Checked after adding, so exactly 40 increments are applied; clearing changeSkyColor
            // allows the next fade.
            if (i >= 40)
            {
                changeSkyColor = null;
                break;
            }
            // Waits one frame between colour steps.
            yield return 0;
        }
    }

    internal int LV
    {
        get
        {
            return _LV;
        }
        set
        {
            if (value != _LV)
            {
                // Values outside 1 to 15 leave ExLimit unchanged.
                switch (value)
                {
                    case 1: ExLimit = 120; break;
                    case 2: ExLimit = 200; break;
                    case 3: ExLimit = 300; break;
                    case 4: ExLimit = 400; break;
                    case 5: ExLimit = 500; break;
                    case 6: ExLimit = 600; break;
                    case 7: ExLimit = 700; break;
                    case 8: ExLimit = 800; break;
                    case 9: ExLimit = 860; break;
                    case 10: ExLimit = 920; break;
                    case 11: ExLimit = 1050; break;
                    case 12: ExLimit = 1200; break;
                    case 13: ExLimit = 1350; break;
                    case 14: ExLimit = 1500; break;
                    case 15: ExLimit = 2000; break;
                }

                // Marks trail entries 0 to value - 1 as usable; for example, LV 3 unlocks the
                // first three. TrailArray needs at least value entries.
                for (int i = 0; i < value; i++)
                {
                    UIController.instance.TrailArray[i].canuse = 1;
                }
                UIController.instance.LVUI.text = "LV " + value;
                _LV = value;


                PlayerPrefs.SetInt("LV", value);

            }
        }
    }  //球的等级 每次升级改变经验的设置
    internal int myEx
    {
        get
        {
            return _myEx;
        }
        set
        {
            // Reaching the limit levels up and discards leftover experience. At LV 1 (limit 120),
            // setting 130 gives LV 2 with 0 of 200. At LV 15 the value is held at 2000, the
            // level-15 limit.
            if (value >= ExLimit)
            {
                if (LV < 15)
                {
                    LV++;
                    AudioController.instance.audioSource.PlayOneShot(AudioController.instance.lvUp);
                    value = 0;
                }
                else
                {
                    value = 2000;
                }
            }
            // Reads ExLimit after any level-up, so the bar and text show progress toward the new
            // level.
            UIController.instance.EXSlider.value = (float)value / ExLimit;
            UIController.instance.EXUI.text = value + "/" + ExLimit;



            PlayerPrefs.SetInt("myEx", value);
            _myEx = value;
        }
    }                      //经验
    IEnumerator IEChangeBackGround(int index)
    {

        yield return 0;

    }
    void reBackGround()
    {

    }
    internal int gameNum
    {
        get
        {
            return _gameNum;
        }
        set
        {
            if (_gameNum != value)
            {
                PlayerPrefs.SetInt("gameNum", value);
                UIController.instance.gameNum.text = value.ToString();
                _gameNum = value;
            }
        }
    }

    internal float mean
    {
        get
        {
            // Average score per game: for example, a totalScore of 900 over 12 games gives 75.
            // With no games recorded it returns 0.
            if (gameNum != 0)
                _mean = (float)totalScore / gameNum;
            else
                _mean = 0;
            return _mean;
        }
    }

    /// <summary>
    /// Loads saved progress through the property setters, which also refresh the UI. theGroundNum
    /// is read first because every colour is indexed by theGroundNum / 10, and LV is read before
    /// myEx because myEx checks against ExLimit, which LV sets.
    /// </summary>
    void ReadData()
    {
        // A saved value of 0 matches the field's initial value, so the setter skips it and the
        // history list stays empty.
        theGroundNum = PlayerPrefs.GetInt("theGroundNum");
        reTheGroundNum = theGroundNum;
        skyMaterial.color = ResManage.skyMaterials[theGroundNum / 10].color;
        UIController.instance.customsLV.color = ResManage.theGroundMaterial[theGroundNum / 10].color;
        UIController.instance.lastCustomsLV.color = ResManage.theGroundMaterial[theGroundNum / 10].color;
        UIController.instance.customsEX.color = ResManage.theGroundMaterial[theGroundNum / 10].color;
        theGroundMaterial.color = ResManage.theGroundMaterial[theGroundNum / 10].color;
        RenderSettings.fogColor = ResManage.skyMaterials[theGroundNum / 10].color;
        gold = PlayerPrefs.GetInt("gold");
        gameNum = PlayerPrefs.GetInt("gameNum");
        maxScore = PlayerPrefs.GetInt("maxScore");
        maxGold = PlayerPrefs.GetInt("maxGold");
        totalScore = PlayerPrefs.GetInt("totalScore");
        UIController.instance.mean.text = string.Format("{0:N}", mean);
        UIController.instance.maxScore.text = maxScore.ToString();
        LV = PlayerPrefs.GetInt("LV");
        // Missing keys read as 0, so a new player starts at LV 1 and level 1.
        if (LV == 0)
            LV = 1;
        customsLV = PlayerPrefs.GetInt("customsLV");
        if (customsLV == 0)
            customsLV = 1;
        myEx = PlayerPrefs.GetInt("myEx");

        if (maxScore > 0)                                //摄像机一开始就上到最顶部
            Brand.instance.MoveBrand();
    }

    void Awake()
    {
        PlayerPrefs.SetString("bRemoveAdsStrSDK", "true");//去广告  直接规定为true
        // Set in Awake, before any Start runs, so other scripts' Start methods can use
        // GameController.instance.
        instance = this;
        dayNum = PlayerPrefs.GetInt("dayNum");
        day = PlayerPrefs.GetInt("day");
        // The date is compared as month * 100 + day; for example, March 7 gives 307.
        if (System.DateTime.Now.Month * 100 + System.DateTime.Now.Day != day)   //判断是否是新的一天
        {
            dayNum++;           //登录天数
            day = System.DateTime.Now.Month * 100 + System.DateTime.Now.Day;
            PlayerPrefs.SetInt("dayNum", dayNum);
            PlayerPrefs.SetInt("day", day);
        }

        // Requests 45 frames per second.
        Application.targetFrameRate = 45;
    }
    void Start()
    {

        // ReadData runs first, so theGroundNum is loaded before the create list and the UI theme
        // use it.
        ReadData();
        TheGround.GetCreateList();
        ChangeUI();
        // Builds four ground pieces along z at -10 + extent * i. The first uses the saved theme
        // ground; the other three use random entries of TheGround.createList.
        for (int i = 0; i < 4; i++)
        {
            int num = theGroundNum;
            if (i > 0)
            {
                num = TheGround.createList[UnityEngine.Random.Range(0, TheGround.createList.Count)];
            }
            TheGround.CreateTheGround(new Vector3(0, 0, -10 + TheGround.extent * i), num, true);
        }
    }

    void ChangeUI()
    {
        // Maps each of the six theme grounds (0 to 50) to one of three UI styles; any other value
        // leaves the UI unchanged.
        switch(theGroundNum)
        {
            case 0: UIController.instance.ChangeUI(0);break;
            case 10: UIController.instance.ChangeUI(2);break;
            case 20: UIController.instance.ChangeUI(1);break;
            case 30: UIController.instance.ChangeUI(1);break;
            case 40: UIController.instance.ChangeUI(0);break;
            case 50: UIController.instance.ChangeUI(2);break;
        }
    }
    void Update()
    {

        //加金币
        if (Input.GetKey(KeyCode.A))
        {
            gold += 1;
        }
    }

    /// <summary>
    /// Progress is the player's z relative to theGroundController, minus the next threshold. Each
    /// check awards at most one point per step and moves its threshold by one step; for example, if
    /// extent were 40, that is a point every 10 units and a progress step every 1 unit.
    /// </summary>
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed physics step.
        timeindex += Time.deltaTime;    //累加时间

        //加分
        if (Player.instance.transform.position.z - theGroundController.position.z - scoredir >= TheGround.extent / 4f)   //每地面大小除以4加一次分数
        {
            score++;
            scoredir += TheGround.extent / 4;
        }
        //改变关卡等级
        if (Player.instance.transform.position.z - theGroundController.position.z - customsdir >= TheGround.extent / 40f)
        {
            customsEX++;
            customsdir += TheGround.extent / 40f;
        }
    }

    internal void StartGame()
    {
        CameraController.instance.GetComponent<Animator>().enabled = false;   //打开游戏后相机就固定了
        StartCoroutine("IEStartGame");
        isGameStart = true;
        // Turns on the first child of every child named Trail under the player's Player child.
        for (int i = 0; i < Player.instance.transform.FindChild("Player").childCount; i++)
        {
            if (Player.instance.transform.FindChild("Player").GetChild(i).name == "Trail")
                Player.instance.transform.FindChild("Player").GetChild(i).GetChild(0).gameObject.SetActive(true);
        }

        AdsManager.HideBanner();
    }



    IEnumerator IEStartGame()     //游戏开始银屏
    {
        yield return new WaitForSeconds(1.5f);
        AudioController.instance.BGMaudioSource.clip = AudioController.instance.startGame;
        AudioController.instance.BGMaudioSource.Play();
    }

    internal void GameOver()      //游戏结束银屏
    {
        StartCoroutine("IEGameOver");
    }

    IEnumerator IEGameOver()
    {
        // After a 1 s pause, a revive is offered only when a rewarded ad is available, this run
        // has not used its offer, and the score is at least the average. Otherwise the run ends at
        // once, with the best score updated and the home screen shown.
        yield return new WaitForSeconds(1f);

        //当复活广告可用
        if (AdsManager.HasRewardAds() && canResurgence && score >= mean)
        {
            canResurgence = false;

            UIController.instance.reStartWindows.gameObject.SetActive(true);       //复活框

            resurgenceCountDown = IEResurgence();        //复活倒计时银屏
            StartCoroutine(resurgenceCountDown);
            // The water image sinks over 5 s. If the revive window is still open when it finishes,
            // the run is given up through Resurgence(false).
            UIController.instance.waterPos.DOMove(UIController.instance.waterDown.position, 5f, false)
                .OnComplete(() =>
                {
                    if (UIController.instance.reStartWindows.gameObject.activeInHierarchy)  //若没有点击，则倒计时结束游戏才算结束
                    {
                        Resurgence(false);
                    }

                });
        }
        else
        {
            dieNum++;                //死亡加1
            if (score > maxScore)    //最高分数记录
            {
                maxScore = score;
                PlayerPrefs.SetInt("maxScore", maxScore);
            }
            UIController.instance.Home();   //回归房间银屏
        }
    }

    IEnumerator IEResurgence()     //复活倒计时，每秒响声
    {
        // Plays the tick five times, one second apart. It plays first and then breaks when the
        // counter hits 0, so the fifth tick ends the coroutine without a final wait, about 4 s in
        // total.
        int index = 5;
        while (true)
        {
            AudioController.instance.audioSource.PlayOneShot(AudioController.instance.reStart);
            index--;
            if (index == 0)
                break;
            yield return new WaitForSeconds(1f);

        }
    }

    public void Resurgence(bool yes)
    {
        if (yes)           //复活
        {
            // Stops only the tick coroutine; the water tween keeps running, and its completion
            // callback acts only if the revive window is still open.
            StopCoroutine(resurgenceCountDown);   //停止倒计时
            AdsManager.HideBanner();
            AdsManager.ShowRewardAds();
        }
        else              //放弃复活
        {
            dieNum++;                //死亡加1
            UIController.instance.reStartWindows.gameObject.SetActive(false);     //关闭复活框
            if (score > maxScore)    //最高分数记录
            {
                maxScore = score;
                PlayerPrefs.SetInt("maxScore", maxScore);
            }
            UIController.instance.Home();   //回归房间银屏
        }
    }

    /// <summary>
    /// Replaces the first listed ground piece with a fresh copy of reTheGroundNum at the same local
    /// position. resurgencePos is set to that piece's negated position, moved back half an extent
    /// along z. The player returns to x and z of 0 at playerHight, and all run flags are cleared
    /// and the collider re-enabled before the countdown restarts the game.
    /// </summary>
    internal void ResurgencePlayer()                //复活后重置
    {
        // Read before DesTheGround, so the new copy can be placed at the same spot.
        Vector3 pos = TheGround.theGroundlist[0].transform.localPosition;        //取出最后一块地板
        TheGroundController.instance.resurgencePos = -TheGround.theGroundlist[0].transform.position - TheGround.extent / 2 * Vector3.forward;
        TheGround.theGroundlist[0].DesTheGround();
        TheGroundController.instance.Resurgence();
        TheGround.CreateTheGround(pos, reTheGroundNum,false);        //又生成一块一样的地板
        Player.instance.point.position = new Vector3(0, Player.playerHight);
        Player.instance.transform.position = new Vector3(0, Player.playerHight);
        Player.instance.transform.eulerAngles = Vector3.zero;
        UIController.instance.SelectSkin(UIController.instance.mySkinNum);
        UIController.instance.reStartWindows.gameObject.SetActive(false);
        UIController.instance.gameWindows.gameObject.SetActive(true);
        isGameStart = false;
        isGameOver = false;
        isGaming = false;
        Player.instance.transform.GetComponent<CapsuleCollider>().enabled = true;
        StartCoroutine("IEResurgencePlayer");
    }

    IEnumerator IEResurgencePlayer()             //复活之前的倒计时显示
    {
        // Ticks every 0.02 s from 170 down to 0, lowering the text's alpha by 0.02 per tick. At
        // 150, 100 and 50 it shows 3, 2 and 1 in full white with a tick sound, so each digit fades
        // over 50 ticks (1 s). The 171 waits come to about 3.4 s before the end sound.
        int index = 170;
        int i = 3;
        while (true)
        {
            yield return new WaitForSeconds(0.02f);
            if (index == 0)
            {
                AudioController.instance.audioSource.PlayOneShot(AudioController.instance.reStartOver);
                break;
            }
            index--;
            UIController.instance.reStartText.color -= new Color(0, 0, 0, 0.02f);
            if (index % 50 == 0 && index != 0)
            {
                UIController.instance.reStartText.text = i.ToString();
                UIController.instance.reStartText.color = Color.white;
                i--;
                AudioController.instance.audioSource.PlayOneShot(AudioController.instance.reStart);
            }
        }
        // StartGame restarts the start music and sets isGameStart; isGaming is set after it, at
        // which point CameraController begins turning the camera's yaw back to zero.
        StartGame();
        isGaming = true;
    }
}
