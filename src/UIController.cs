/*
 * Runs the game's menu layer: a horizontally sliding row of windows, sound and sensitivity
 * settings, a daily timed gift, localized text, the skin and trail shop, a score-history graph and
 * the animated experience payout after a run. Awake sizes the grids to the screen and publishes
 * the static instance. Start then restores saved state from PlayerPrefs in a fixed order, since
 * later steps read arrays and values set by earlier ones. Most state sits behind property setters
 * that write PlayerPrefs and redraw their UI, so assigning a property both saves and shows it.
 * Update advances the gift clock each second. Home records the run and reloads scene 0, which
 * rebuilds this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class UIController : MonoBehaviour {

    /// <summary>
    /// Assigned as the last step of Awake, so it is only valid once this object's Awake has run.
    /// </summary>
    public static UIController instance;
    /// <summary>
    /// Start calls ChangeLineGraph, which adds a new "Record" series to this graph on each scene
    /// load.
    /// </summary>
    public WMG_Axis_Graph LineGraph;
    public Text reStartText;
    public Transform startWindows;
    public Transform gameWindows; 
    public Transform exitWindows;
    public Transform reStartWindows;
    public Transform shopWindows;
    public Transform setWindows;
    public Transform languageWindows;
    public Transform exEndpos;
    public Text customsLV;
    public Text lastCustomsLV;
    public Image customsEX;
    public Animator[] OverAni = new Animator[14];
    internal Transform[] overUI;
    public Transform trailSkin;
    public GridLayoutGroup windowsGrid;
    public GridLayoutGroup SkinShopGrid;
    public GridLayoutGroup TrailShopGrid;
    public Text gameScore;
    public Text score;
    public Text maxScore;
    public Text shopGold;
    public Image MuteButton;
    public Text LVUI;
    public Text EXUI;
    public Transform LVUP;
    public Transform LVDown;
    public Transform LVPos;
    public Transform waterPos;
    public Transform waterDown;
    public Text gameNum;
    public Text totalScore;
    public Text record;
    public Text mean;
    public Text maxGold;
    internal string[] languagestext;
    public GridLayoutGroup LanguageGrid;
    public Text recordLanguage;
    public Text randomLanguage;
    public Slider EXSlider;
    public Slider sensitivitySlider;
    /// <summary>
    /// Mirrors sensitivitySlider and the "sensitivity" key. Start stores 0.5 the first time the key
    /// is missing.
    /// </summary>
    internal float sensitivity;
    public Image muteButton;
    public Slider muteSlider;
    float _mute;
    /// <summary>
    /// Holds the volume from before the last mute. Being static, it survives the scene reloads done
    /// by Home.
    /// </summary>
    static float muteSave;
    public Image BGMMuteButton;
    public Slider BGMMuteSlider;
    float _BGMMute;
    static float MuteBGMSave;
    public static int lookADS = 1;   // 广告次数
    public Button getGift;
    public Button GiftCountDown;
    public Text giftTimeText;
    /// <summary>
    /// Step of the gift wait ladder. The giftLV setter turns it into giftNeedTime minutes.
    /// </summary>
    int _giftLV;
    /// <summary>
    /// Seconds counted toward the next gift. Update adds one per elapsed second.
    /// </summary>
    int _giftTime;
    string _myLanguage;
    internal int changeUIindex;
    int _mySkinNum;
    int _myTrailNum;
    [HideInInspector]
    public Text[] UIText = new Text[24];
    public Image[] changeUI = new Image[8];
    public Image[] changeUI2 = new Image[4];
    /// <summary>
    /// Minutes to wait for a gift. It starts at 3 to match step 0, because the giftLV setter does
    /// nothing when 0 is assigned over the initial 0 and so never runs its switch.
    /// </summary>
    internal int giftNeedTime = 3;
    /// <summary>
    /// Slider callback: saves the new value at once, so it survives a restart.
    /// </summary>
    public void ChangSensitivity()
    {
        sensitivity = sensitivitySlider.value;
        PlayerPrefs.SetFloat("sensitivity", sensitivity);
    }
    /// <summary>
    /// Setting this changes the effects AudioSource volume, shows the "mute" overlay only at
    /// exactly 0, saves the value and moves the slider to it.
    /// </summary>
    internal float mute
    {
        get
        {
            return _mute;
        }

        set
        {
            AudioController.instance.audioSource.volume = value;
            if (value == 0)
            {
                muteButton.transform.FindChild("mute").gameObject.SetActive(true);
            }
            else
            {
                muteButton.transform.FindChild("mute").gameObject.SetActive(false);
            }
            PlayerPrefs.SetFloat("mute", value);
            muteSlider.value = value;
            _mute = value;
        }
    }
    public void ChangMute()
    {
        mute = muteSlider.value;
    }
    /// <summary>
    /// Toggle. Muting stores the current volume first. Example: at 0.7, Mute saves 0.7 and sets 0,
    /// and a second Mute restores 0.7.
    /// </summary>
    public void Mute()
    {
        if(mute == 0)
        {
            mute = muteSave;
        }
        else
        {
            muteSave = mute;
            mute = 0;
        }
    }
    /// <summary>
    /// Same scheme as mute, applied to the background music source, its own overlay and the
    /// "BGMMute" key.
    /// </summary>
    internal float BGMMute
    {
        get
        {
            return _BGMMute;
        }

        set
        {
            AudioController.instance.BGMaudioSource.volume = value;
            if (value == 0)
            {
                BGMMuteButton.transform.FindChild("mute").gameObject.SetActive(true);
            }
            else
            {
                BGMMuteButton.transform.FindChild("mute").gameObject.SetActive(false);
            }
            PlayerPrefs.SetFloat("BGMMute", value);
            BGMMuteSlider.value = value;
            _BGMMute = value;
        }
    }
    public void ChangBGMMute()
    {
        BGMMute = BGMMuteSlider.value;
    }
    /// <summary>
    /// Toggle for music, storing the prior volume in MuteBGMSave exactly as Mute does with
    /// muteSave.
    /// </summary>
    public void MuteBGM()
    {
        if(BGMMute == 0)
        {
            BGMMute = MuteBGMSave;
        }
        else
        {
            MuteBGMSave = BGMMute;
            BGMMute = 0;
        }
    }
    /// <summary>
    /// Maps the step to a wait of 3, 10, 20, 30 or 60 minutes and saves it. Assigning the current
    /// value again is ignored.
    /// </summary>
    internal int giftLV
    {
        get
        {
            return _giftLV;
        }

        set
        {
            if (_giftLV != value)
            {
                switch (value)
                {
                    case 0: giftNeedTime = 3; break;
                    case 1: giftNeedTime = 10; break;
                    case 2: giftNeedTime = 20; break;
                    case 3: giftNeedTime = 30; break;
                    case 4: giftNeedTime = 60; break;
                    // Levels above 4 wait 60 minutes too, even when loaded straight from level 0.
                    default: giftNeedTime = 60; break;
                }
                PlayerPrefs.SetInt("giftLV", value);
                _giftLV = value;
            }
        }
    }
    /// <summary>
    /// Reaching giftNeedTime minutes swaps the countdown button for the claim button. Every change
    /// also redraws the remaining time and saves the count.
    /// </summary>
    internal int giftTime
    {
        get
        {
            return _giftTime;
        }

        set
        {
            if (_giftTime != value)
            {
                if (value >= 60 * giftNeedTime)
                {
                    GiftCountDown.gameObject.SetActive(false);
                    getGift.gameObject.SetActive(true);
                }
                // Shows the remaining time as minutes:seconds. Example: wait 3 minutes, value 75
                // gives seconds 59-15=44 and minutes 3-1-1=1, so "1:44". Value 0 gives "2:59".
                string str = (59 - value % 60).ToString();
                if (59 - value % 60 < 10)
                {
                    // Adding the int 0 to the string prefixes a zero, so 5 seconds shows as "05".
                    str = 0 + str;
                }
                giftTimeText.text = (giftNeedTime - 1 - value / 60) + ":" + str;
                PlayerPrefs.SetInt("giftTime", value);
                _giftTime = value;
            }
        }
    }
    /// <summary>
    /// Plots scores as points (run number, score), starting at x=1. It stops at the first zero
    /// entry, and the y axis top is the larger of 20 and the highest score scanned.
    /// </summary>
    internal void ChangeLineGraph()
    {
        WMG_Series s1 = LineGraph.addSeries();
        s1.name = "Record";
        WMG_List<Vector2> pointValues = new WMG_List<Vector2>();
        s1.pointColor = new Color(0 / 255.0f, 200 / 255.0f, 255 / 255.0f, 255 / 255.0f);
        int maxValue = 20;
        for (int h = 0; h < ScoreList.Count; h++)
        {
            if (ScoreList[h] > maxValue)
            {
                maxValue = ScoreList[h];
            }
            if (ScoreList[h] == 0)
            {
                break;
            }
            pointValues.Add(new Vector2(h + 1, ScoreList[h]));
        }
        LineGraph.yAxis.AxisMaxValue = maxValue;
        s1.pointValues = pointValues;
    }
    /// <summary>
    /// 我的语言
    /// </summary>
    public string myLanguage
    {
        // Maps a language name to its flag-grid index, with unknown names falling back to 0. It
        // ticks that flag's "Confirm" mark and loads Resources/Language/<name>, falling back to
        // English when no such asset exists. It fills the UI text from that file's lines and saves
        // the name exactly as given.
        get
        {
            return _myLanguage;
        }

        set
        {
            int index;
            switch(value)
            {
                case "English": index = 0; break;
                case "Japanese": index = 1; break;
                case "Arabic": index = 2; break;
                case "Spanish": index = 3; break;
                case "India": index = 4; break;
                case "Brazil": index = 5; break;
                case "Portuguese": index = 6; break;
                case "French": index = 7; break;
                case "Russian": index = 8; break;
                case "Turkish": index = 9; break;
                case "German": index = 10; break;
                case "Korean": index = 11; break;
                case "Chinese": index = 12; break;
                case "Mexico": index = 13; break;
                case "Indonesian": index = 14; break;
                case "Argentina": index = 15; break;
                case "Philippines": index = 16; break;
                case "Morocco": index = 17; break;
                case "Africa": index = 18; break;
                case "Iraq": index = 19; break;
                case "Iran": index = 20; break;
                case "Egypt": index = 21; break;
                case "Malaysia": index = 22; break;
                case "Thai": index = 23; break;
                case "Pakistan": index = 24; break;
                default: index = 0; break;
            }
            // Grid child order must match the index table above, the cases in ChangeLanguage and
            // the ResManage.nationalFlag order.
            for (int i = 0;i<LanguageGrid.transform.childCount;i++)
            {
                if (i == index)
                {
                    LanguageGrid.transform.GetChild(i).FindChild("Confirm").gameObject.SetActive(true);
                }
                else
                {
                    LanguageGrid.transform.GetChild(i).FindChild("Confirm").gameObject.SetActive(false);
                }
            }
            TextAsset textBean = Resources.Load<TextAsset>("Language/" + value);
            if (textBean == null)
            {
                textBean = Resources.Load<TextAsset>("Language/English");
            }
            // Splitting on '\n' alone leaves any carriage return at the end of each line's text.
            languagestext = textBean.text.Split('\n');
            for (int i = 0; i < UIText.Length; i++)
            {
                UIText[i].text = languagestext[i];
            }
            recordLanguage.text = languagestext[1];
            randomLanguage.text = languagestext[13];

            PlayerPrefs.SetString("myLanguage", value);
            _myLanguage = value;
        }
    }
    /// <summary>
    /// Each theme owns 12 consecutive sprites starting at index*12. Example: theme 1 sets the tab
    /// slots to sprites 13, 15, 17, 19, shared entry 36, 22 and 23. This is the same tab-2
    /// highlight pattern that ChangeWindows draws.
    /// </summary>
    public void ChangeUI(int index)
    {
        changeUIindex = index;
        changeUI2[0].sprite = ResManage.changUI[index * 12];
        changeUI2[1].sprite = ResManage.changUI[index * 12];
        changeUI2[2].sprite = ResManage.changUI[index * 12];
        changeUI2[3].sprite = ResManage.changUI[index * 12];
        changeUI[0].sprite = ResManage.changUI[index * 12];
        changeUI[1].sprite = ResManage.changUI[index * 12 + 1];
        changeUI[2].sprite = ResManage.changUI[index * 12 + 3];
        changeUI[3].sprite = ResManage.changUI[index * 12 + 5];
        changeUI[4].sprite = ResManage.changUI[index * 12 + 7];
        changeUI[5].sprite = ResManage.changUI[36];
        changeUI[6].sprite = ResManage.changUI[index * 12 + 10];
        changeUI[7].sprite = ResManage.changUI[index * 12 + 11];
    }
    /// <summary>
    /// 加载语言
    /// </summary>
    public void LoadLanguage()
    {
        // A missing key reads as an empty string. It uses the platform's SystemLanguage name, and
        // both Chinese variants are remapped to "Chinese". An unlisted name such as "Dutch" is
        // stored but shows English text with flag 0 ticked.
        if (PlayerPrefs.GetString("myLanguage") == string.Empty)
        {
            myLanguage = Application.systemLanguage.ToString();
            if ((Application.systemLanguage == SystemLanguage.ChineseSimplified ||
                Application.systemLanguage == SystemLanguage.ChineseTraditional))
            {
                myLanguage = "Chinese";
            }
        }
        else
        {
            myLanguage = PlayerPrefs.GetString("myLanguage");
        }
    }
    private void GetNationalFlag()
    {
        // Sizes are authored for an 800x1280 screen and scaled per axis. Each child takes flag
        // sprite i and is renamed to its own index.
        LanguageGrid.cellSize = new Vector2(120 * ((float)Screen.width / 800), 100 * ((float)Screen.height / 1280));
        for (int i = 0; i < LanguageGrid.transform.childCount; i++)
        {
            LanguageGrid.transform.GetChild(i).GetComponent<Image>().sprite = ResManage.nationalFlag[i];
            LanguageGrid.transform.GetChild(i).name = i.ToString();
        }
    }
    /// <summary>
    /// Writes the name, then LoadLanguage reads it back and applies it. An index outside 0..24
    /// writes nothing and just reapplies the saved language.
    /// </summary>
    public void ChangeLanguage(int languageIndex)
    {
        switch(languageIndex)
        {
            case 0: PlayerPrefs.SetString("myLanguage", "English"); break;
            case 1: PlayerPrefs.SetString("myLanguage", "Japanese"); break;
            case 2: PlayerPrefs.SetString("myLanguage", "Arabic"); break;
            case 3: PlayerPrefs.SetString("myLanguage", "Spanish"); break;
            case 4: PlayerPrefs.SetString("myLanguage", "India"); break;
            case 5: PlayerPrefs.SetString("myLanguage", "Brazil"); break;
            case 6: PlayerPrefs.SetString("myLanguage", "Portuguese"); break;
            case 7: PlayerPrefs.SetString("myLanguage", "French"); break;
            case 8: PlayerPrefs.SetString("myLanguage", "Russian"); break;
            case 9: PlayerPrefs.SetString("myLanguage", "Turkish"); break;
            case 10: PlayerPrefs.SetString("myLanguage", "German"); break;
            case 11: PlayerPrefs.SetString("myLanguage", "Korean"); break;
            case 12: PlayerPrefs.SetString("myLanguage", "Chinese"); break;
            case 13: PlayerPrefs.SetString("myLanguage", "Mexico"); break;
            case 14: PlayerPrefs.SetString("myLanguage", "Indonesian"); break;
            case 15: PlayerPrefs.SetString("myLanguage", "Argentina"); break;
            case 16: PlayerPrefs.SetString("myLanguage", "Philippines"); break;
            case 17: PlayerPrefs.SetString("myLanguage", "Morocco"); break;
            case 18: PlayerPrefs.SetString("myLanguage", "Africa"); break;
            case 19: PlayerPrefs.SetString("myLanguage", "Iraq"); break;
            case 20: PlayerPrefs.SetString("myLanguage", "Iran"); break;
            case 21: PlayerPrefs.SetString("myLanguage", "Egypt"); break;
            case 22: PlayerPrefs.SetString("myLanguage", "Malaysia"); break;
            case 23: PlayerPrefs.SetString("myLanguage", "Thai"); break;
            case 24: PlayerPrefs.SetString("myLanguage", "Pakistan"); break;
            default: break;
        }
        LoadLanguage();
    }
    /// <summary>
    /// Saves the chosen skin index, but only when it changes.
    /// </summary>
    internal int mySkinNum
    {
        get
        {
            return _mySkinNum;
        }

        set
        {
            if(_mySkinNum != value)
            {
                PlayerPrefs.SetInt("mySkinNum", value);
                _mySkinNum = value;
            }
        }
    }
    /// <summary>
    /// Saves the chosen trail index, but only when it changes.
    /// </summary>
    internal int myTrailNum
    {
        get
        {
            return _myTrailNum;
        }

        set
        {
            if(_myTrailNum != value)
            {
                PlayerPrefs.SetInt("myTrailNum", value);
                _myTrailNum = value;
            }
        }
    }
    /// <summary>
    /// Skin 0 and trail 0 are always usable. A missing key reads as 0, so both branches give the
    /// stored index or 0. skinArray must already be filled by CreateSkinShop.
    /// </summary>
    private void GetSkin()
    {
        skinArray[0].canuse = 1;
        TrailArray[0].canuse = 1;
        if (PlayerPrefs.GetInt("mySkinNum") != 0)
        {
            mySkinNum = PlayerPrefs.GetInt("mySkinNum");
        }
        else
        {
            mySkinNum = 0;
        }
        if (PlayerPrefs.GetInt("myTrailNum") != 0)
        {
            myTrailNum = PlayerPrefs.GetInt("myTrailNum");
        }
        else
        {
            myTrailNum = 0;
        }
        SelectSkin(mySkinNum);
    }
    /// <summary>
    /// A non-special yield value waits one frame. By then the "Player" models replaced in
    /// SelectSkin have been destroyed, so FindChild("Player") in SelectTrail finds the new one.
    /// </summary>
    IEnumerator IESelectTrail()
    {
        yield return 5;
        SelectTrail(myTrailNum);
    }
    /// <summary>
    /// 皮肤价格
    /// </summary>
    internal int skinPrice
    {
        get
        {
            return _skinPrice;
        }

        set
        {
            if (value != _skinPrice)
            {
                PlayerPrefs.SetInt("skinPrice", value);
                for (int i = 0; i < skinArray.Length; i++)
                {
                    skinArray[i].myskinPrice = value;
                }
                _skinPrice = value;
            }
        }
    }
    public Text skinPriceText;
    internal int _skinPrice;
    /// <summary>
    /// 选择第几个皮肤
    /// </summary>
    /// <param name="index">Index.</param>
    public void SelectSkin(int index)
    {
        // An owned skin is simply selected. A locked one is bought only if gold covers skinPrice;
        // otherwise nothing happens.
        if(skinArray[index].canuse == 1)
        {
            for(int i =0;i<skinArray.Length;i++)
            {
                if (index == i)
                {
                    skinArray[i].Select();
                }
                else
                {
                    skinArray[i].NotSelect();
                }
            }
            // Swaps the in-game model under Player.instance and the preview model under trailSkin.
            // The preview scale is 250 at 1280 pixels high and follows screen height.
            Destroy(Player.instance.transform.FindChild("Player").gameObject);
            GameObject player = Instantiate(ResManage.player[index]);
            player.name = "Player";
            player.transform.parent = Player.instance.transform;
            player.transform.localPosition = Vector3.zero;
            player.transform.localScale = Vector3.one * 4;
            Destroy(trailSkin.FindChild("Player").gameObject);
            GameObject UIPlayer = Instantiate(ResManage.player[index]);
            UIPlayer.name = "Player";
            UIPlayer.transform.parent = trailSkin;
            UIPlayer.transform.localPosition = Vector3.zero;
            UIPlayer.transform.localEulerAngles = new Vector3(-130, -105, 90);
            UIPlayer.transform.localScale = Vector3.one * 250 * (Screen.height / 1280f);
            // Scrolls the shop to the chosen row unless a scroll is already running.
            if (moveSkin == null)
            {
                moveSkin = IEMoveSkin(index);
                StartCoroutine(moveSkin);
            }
            mySkinNum = index;
            // Started by name and run a frame later to reattach the trail to the new models.
            StartCoroutine("IESelectTrail");
        }
        else
        {
            // Buying deducts gold, marks the slot usable and replaces its locked "Ship" model with
            // the full one. A new ShopSkin component takes over the array entry, the price rises
            // by 30, and then the same selection steps as above follow.
            if (GameController.instance.gold >= skinPrice)
            {
                AudioController.instance.audioSource.PlayOneShot(AudioController.instance.newShip);
                GameController.instance.gold -= skinPrice;
                skinArray[index].canuse = 1;
                Destroy(SkinShopGrid.transform.GetChild(index).FindChild("Ship").gameObject);
                GameObject skin = Instantiate(ResManage.player[index]);
                skin.name = "Ship";
                skin.transform.parent = SkinShopGrid.transform.GetChild(index);
                skin.transform.localPosition = new Vector3(0, -20);
                skin.transform.localEulerAngles = new Vector3(25, -135);
                skin.transform.localScale = Vector3.one * 250 * (Screen.height / 1280f);
                skinArray[index] = skin.AddComponent<ShopSkin>();
                skinPrice += 30;
                for (int i = 0; i < skinArray.Length; i++)
                {
                    if (index == i)
                    {
                        skinArray[i].Select();
                    }
                    else
                    {
                        skinArray[i].NotSelect();
                    }
                }
                Destroy(Player.instance.transform.FindChild("Player").gameObject);
                GameObject player = Instantiate(ResManage.player[index]);
                player.name = "Player";
                player.transform.parent = Player.instance.transform;
                player.transform.localPosition = Vector3.zero;
                player.transform.localScale = Vector3.one * 4;
                Destroy(trailSkin.FindChild("Player").gameObject);
                GameObject UIPlayer = Instantiate(ResManage.player[index]);
                UIPlayer.name = "Player";
                UIPlayer.transform.parent = trailSkin;
                UIPlayer.transform.localPosition = Vector3.zero;
                UIPlayer.transform.localEulerAngles = new Vector3(-130, -105, 90);
                UIPlayer.transform.localScale = Vector3.one * 250 * (Screen.height / 1280f);
                if (moveSkin == null)
                {
                    moveSkin = IEMoveSkin(index);
                    StartCoroutine(moveSkin);
                }
                mySkinNum = index;
                StartCoroutine("IESelectTrail");
            }
        }
    }
    /// <summary>
    /// Non-null while IEMoveSkin is scrolling. It is cleared on the last step so the next selection
    /// can scroll.
    /// </summary>
    IEnumerator moveSkin;
    /// <summary>
    /// Moves the grid a tenth of the gap to index*cellHeight each frame for 10 frames, so it ends
    /// exactly there. Example: y=0, index 3, cell 200 gives a step of -60 down, that is 60 up per
    /// frame, ending at 600.
    /// </summary>
    IEnumerator IEMoveSkin(int index)
    {
        int timeindex = 0;
        float movedir = (SkinShopGrid.transform.localPosition.y - index * SkinShopGrid.cellSize.y) / 10;
        while (true)
        {
            SkinShopGrid.transform.localPosition += Vector3.down * movedir;
            timeindex++;
            if (timeindex == 10)
            {
                moveSkin = null;
                break;
            }
            yield return 0;
        }
    }
    /// <summary>
    /// 选择第几个尾巴
    /// </summary>
    /// <param name="index">Index.</param>
    public void SelectTrail(int index)
    {
        // Locked trails are ignored here; no purchase path exists for them.
        if (TrailArray[index].canuse == 1)
        {
            for (int i = 0; i < TrailArray.Length; i++)
            {
                if (index == i)
                {
                    TrailArray[i].Select();
                }
                else
                {
                    TrailArray[i].NotSelect();
                }
            }
            myTrailNum = index;
            // Every child named "Trail" on the preview model gets a fresh copy of the trail
            // prefab, replacing the single copy already there.
            for (int j = 0; j < trailSkin.FindChild("Player").childCount; j++)
            {
                if (trailSkin.FindChild("Player").GetChild(j).name == "Trail")
                {
                    if (trailSkin.FindChild("Player").GetChild(j).childCount == 1)
                    {
                        Destroy(trailSkin.FindChild("Player").GetChild(j).GetChild(0).gameObject);
                    }
                    GameObject trail = Instantiate(ResManage.trail[index]);
                    // The prefab's own scale is saved because reparenting through transform.parent
                    // keeps world scale and changes localScale. It is reapplied after parenting.
                    Vector3 scale = trail.transform.localScale;
                    // Trail 0's Trail0 script is switched off only on the preview copy.
                    if (index == 0)
                    {
                        trail.GetComponent<Trail0>().enabled = false;
                    }
                    trail.name = "Trail";
                    trail.transform.parent = trailSkin.FindChild("Player").GetChild(j);
                    trail.transform.localPosition = Vector3.zero;
                    trail.transform.localEulerAngles = Vector3.zero;
                    trail.transform.localScale = scale;
                    trail.SetActive(true);
                }
            }
            // Repeats the swap on the in-game player model.
            for (int j = 0; j < Player.instance.transform.FindChild("Player").childCount; j++)
            {
                if (Player.instance.transform.FindChild("Player").GetChild(j).name == "Trail")
                {
                    if (Player.instance.transform.FindChild("Player").GetChild(j).childCount == 1)
                    {
                        Destroy(Player.instance.transform.FindChild("Player").GetChild(j).GetChild(0).gameObject);
                    }
                    GameObject trail = Instantiate(ResManage.trail[index]);
                    Vector3 scale = trail.transform.localScale;
                    trail.name = "Trail";
                    trail.transform.parent = Player.instance.transform.FindChild("Player").GetChild(j);
                    trail.transform.localPosition = Vector3.zero;
                    trail.transform.localEulerAngles = Vector3.zero;
                    trail.transform.localScale = scale;
                }
            }
        }
    }
    /// <summary>
    /// 创建皮肤商店
    /// </summary>
    private void CreateSkinShop()
    {
        // A slot shows the full model when "ShopSkincanuse"+i is 1 or it is slot 0, and the
        // playeruse model otherwise. Grid child counts must not exceed the array sizes of 23 skins
        // and 15 trails.
        for (int i = 0; i < SkinShopGrid.transform.childCount; i++)
        {
            GameObject skin;
            if(PlayerPrefs.GetInt("ShopSkincanuse" + i) == 1 || i == 0)
            {
                skin = Instantiate(ResManage.player[i]);
            }
            else
            {
                skin = Instantiate(ResManage.playeruse[i]);
            }
            skin.name = "Ship";
            skin.transform.parent = SkinShopGrid.transform.GetChild(i);
            skin.transform.localPosition = new Vector3(0, -20);
            skin.transform.localEulerAngles = new Vector3(25, -135);
            skin.transform.localScale = Vector3.one * 250 * (Screen.height / 1280f);
            skinArray[i] = skin.AddComponent<ShopSkin>();
        }
        for(int i =0;i < TrailShopGrid.transform.childCount;i++)
        {
            TrailShopGrid.transform.GetChild(i).FindChild("Trail").GetComponent<Image>().sprite = ResManage.trailIcon[i];
            if(PlayerPrefs.GetInt("ShopTrailcanuse" + i) == 1 || i == 0)
            {
                TrailShopGrid.transform.GetChild(i).FindChild("Trail").GetComponent<Image>().color = Color.white;
            }
            else
            {
                // Locked trail icons are tinted dark grey; owned ones keep their normal colour.
                TrailShopGrid.transform.GetChild(i).FindChild("Trail").GetComponent<Image>().color = new Color(50 / 255.0f, 50 / 255.0f, 50 / 255.0f, 1);
            }
            TrailArray[i] = TrailShopGrid.transform.GetChild(i).gameObject.AddComponent<ShopTrail>();
        }
    }
    internal ShopSkin[] skinArray = new ShopSkin[23];
    internal ShopTrail[] TrailArray = new ShopTrail[15];
    public Text startScoreUI;
    /// <summary>
    /// 开始
    /// </summary>
    private void AddEX()
    {
        // Shows the score brought from the last run. Home sets isAddEX, so the payout plays only
        // after a finished run.
        startScoreUI.text = GameController.startScore.ToString();
        if (GameController.isAddEX)
        {
            StartCoroutine("IEAddEX");
        }
    }
    /// <summary>
    /// Spends startScore one experience orb per tick. A tap spawns all the remaining orbs at once.
    /// Example: score 5 tapped after the first orb leaves 4, and those 4 are created in one frame.
    /// </summary>
    IEnumerator IEAddEX()
    {
        AudioController.instance.audioSource.clip = AudioController.instance.getEx;
        AudioController.instance.audioSource.Play();
        while (true)
        {
            yield return new WaitForSeconds(0.01f);
            CreateEX();
            GameController.startScore -= 1;
            if (GameController.startScore <= 0)
            {
                AudioController.instance.audioSource.Stop();
                GameController.isAddEX = false;
                break;
            }
            if (Input.GetMouseButtonDown(0))
            {
                for (int i = 0; i < GameController.startScore; i++)
                {
                    CreateEX();
                }
                AudioController.instance.audioSource.Stop();
                GameController.startScore = 0;
                GameController.isAddEX = false;
                break;
            }
        }
    }
    /// <summary>
    /// Created once per controller instance and registered with itself.
    /// </summary>
    GameInterfaceImp gi = null;

    void Awake () {
        if (gi == null)
        {
            gi = new GameInterfaceImp();
            gi.SetInterface(gi);
        }

        GameManager.SetPackage("com.examplestudio.runner.game");
        GameManager.CheckPackage();
        GameManager.SetTestMode(false);

        // Each window cell is one screen wide. Starting at x = -2 screen widths shows window 2,
        // matching the -index*width target used by IEMoveWimdow.
        windowsGrid.cellSize = new Vector3(Screen.width, Screen.height);
        SkinShopGrid.cellSize = new Vector3(500f * Screen.width / 800f, 200f * Screen.height / 1280f);
        SkinShopGrid.GetComponent<RectTransform>().sizeDelta *= (float)Screen.height / 1280;
        TrailShopGrid.cellSize = new Vector3(150f * Screen.width / 800f, 150f * Screen.width / 800f);
        TrailShopGrid.GetComponent<RectTransform>().sizeDelta *= (float)Screen.height / 1280;
        // Places the trail grid one grid height down from its parent's origin.
        TrailShopGrid.transform.localPosition = Vector3.down * TrailShopGrid.GetComponent<RectTransform>().sizeDelta.y;
        LanguageGrid.cellSize = new Vector3(120f * Screen.width / 800f, 100f * Screen.height / 1280f);
        windowsGrid.transform.localPosition = Vector3.left * 2 * Screen.width;
        instance = this;
    }
    /// <summary>
    /// Alpha of EXUI. CreateEX sets it to 2 and Update lowers it by elapsed seconds. The text stays
    /// opaque for about a second, then fades out over the next.
    /// </summary>
    float jiyanxianshi;
    void Start ()
    {
        PlayerPrefs.SetString("bRemoveAdsStrSDK", "true");
        // The saved date is month*100+day (March 7 gives 307). On a different date the gift ladder
        // restarts at 3 minutes with no time counted.
        if(PlayerPrefs.GetInt("Date") != (System.DateTime.Now.Month * 100 + System.DateTime.Now.Day))
        {
            giftLV = 0;
            giftTime = 0;
            PlayerPrefs.SetInt("Date", System.DateTime.Now.Month * 100 + System.DateTime.Now.Day);
        }
        else
        {
            // giftLV is restored first, so giftTime's unlock check uses the restored level's wait.
            giftLV = PlayerPrefs.GetInt("giftLV");
            giftTime = PlayerPrefs.GetInt("giftTime");
        }
        // The giftTime setter skips unchanged values. This forced change makes it draw the
        // countdown text and button state even when the restored time equals the field's current
        // value.
        giftTime += 1;
        // Loads up to 10 saved scores, skipping zero or missing keys. Reassigning through
        // ScoreList rewrites the keys in compacted order.
        for (int i = 0; i < 10; i++)
        {
            if(PlayerPrefs.GetInt("ScoreList" + i) != 0)
            {
                _ScoreList.Add(PlayerPrefs.GetInt("ScoreList" + i));
                ScoreList = _ScoreList;
            }
        }
        // Each setting defaults to 0.5 on first run. The volume properties also set their sliders
        // and overlays.
        if (!PlayerPrefs.HasKey("sensitivity"))
        {
            PlayerPrefs.SetFloat("sensitivity", 0.5f);
        }
        sensitivity = PlayerPrefs.GetFloat("sensitivity");
        sensitivitySlider.value = PlayerPrefs.GetFloat("sensitivity");
        if (!PlayerPrefs.HasKey("mute"))
        {
            PlayerPrefs.SetFloat("mute", 0.5f);
        }
        mute = PlayerPrefs.GetFloat("mute");
        muteSlider.value = PlayerPrefs.GetFloat("mute");
        if (!PlayerPrefs.HasKey("BGMMute"))
        {
            PlayerPrefs.SetFloat("BGMMute", 0.5f);
        }
        BGMMute = PlayerPrefs.GetFloat("BGMMute");
        BGMMuteSlider.value = PlayerPrefs.GetFloat("BGMMute");
        // Order matters: the shop arrays must exist before GetSkin and IsRandom use them, and
        // language text before the UI is shown.
        CreateSkinShop();
        GetNationalFlag();
        LoadLanguage();
        GetSkin();
        ChangeLineGraph();
        IsRandom();
        // 0 means no price has been saved yet.
        if (PlayerPrefs.GetInt("skinPrice") == 0)
        {
            skinPrice = 100;
        }
        else
        {
            skinPrice = PlayerPrefs.GetInt("skinPrice");
        }
        AdsManager.ShowBanner();
        AddEX();
    }
    void CloseStartplane()
    {
        startplane.gameObject.SetActive(false);
    }
    /// <summary>
    /// Makes the block in Update run only on the first frame after a scene load.
    /// </summary>
    int jishi = 0;
    float timeindex = 0;
    // Update is called once per frame
    void Update ()
    {
        EXUI.color = new Color(255 / 255f, 255 / 255f, 255 / 255f, jiyanxianshi);
        jiyanxianshi -= Time.deltaTime;
        // ADSNum is static, so it counts scene loads. Starting at 1, the full-screen ad shows on
        // the 2nd, 5th, 8th... load. The start plane closes in the ad's callback, or at once
        // otherwise.
        if (jishi < 1)
        {
            if (ADSNum >= 2)
            {
                ADSNum = 0;
                AdsManager.ShowFullAds(CloseStartplane);
            }
            else
            {
                ADSNum += 1;
                CloseStartplane();
            }
            jishi += 1;
        }
        timeindex += Time.deltaTime;
        // Adds one gift second per real second and carries the remainder. Holding Q adds one per
        // frame.
        if (timeindex >= 1 || Input.GetKey(KeyCode.Q))
        {
            giftTime += 1;
            timeindex -= 1;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Retreat();
        }
        // Holding Space spawns one experience orb every frame.
        if (Input.GetKey(KeyCode.Space))
        {
            CreateEX();
        }
    }
    static int ADSNum = 1;
    private void IsRandom()
    {
        StartCoroutine("IEIsRandom");
    }
    /// <summary>
    /// Runs a frame after Start. Turning a flag on goes through its setter and so selects a random
    /// owned skin or trail. A false flag leaves the default false unchanged.
    /// </summary>
    IEnumerator IEIsRandom()
    {
        yield return 0;
        if (PlayerPrefs.GetInt("randomTrail") == 1)
        {
            randomTrail = true;
        }
        else
        {
            randomTrail = false;
        }
        if (PlayerPrefs.GetInt("randomSkin") == 1)
        {
            randomSkin = true;
        }
        else
        {
            randomSkin = false;
        }
    }
    bool _randomSkin;
    public Image randomSkinButton;
    /// <summary>
    /// 是否随机皮肤
    /// </summary>
    internal bool randomSkin
    {
        get
        {
            return _randomSkin;
        }

        // Enabling saves the flag, highlights the button and selects a random owned skin.
        // Random.Range's int upper bound is exclusive, so every owned index can be picked. Skin 0
        // is always owned, so the list is never empty.
        set
        {
            if(_randomSkin != value)
            {
                if (value)
                {
                    PlayerPrefs.SetInt("randomSkin", 1);
                    List<int> canuseList = new List<int>();
                    for (int i = 0; i < skinArray.Length; i++)
                    {
                        if (skinArray[i].canuse == 1)
                        {
                            canuseList.Add(i);
                        }
                    }
                    randomSkinButton.color = new Color(0, 192 / 255.0f, 1, 1);
                    SelectSkin(canuseList[Random.Range(0, canuseList.Count)]);
                }
                else
                {
                    randomSkinButton.color = new Color(1, 1, 1, 1);
                    PlayerPrefs.SetInt("randomSkin", 0);
                }
                _randomSkin = value;
            }
        }
    }
    /// <summary>
    /// 开启随机皮肤
    /// </summary>
    public void OpenRandomSkin()
    {
        if (randomSkin)
        {
            randomSkin = false;
        }
        else
        {
            randomSkin = true;
        }
    }
    bool _randomTrail;
    public Image randomTrailButton;
    /// <summary>
    /// 是否随机尾巴
    /// </summary>
    internal bool randomTrail
    {
        get
        {
            return _randomTrail;
        }

        // Same as randomSkin but for trails, choosing among usable trail slots with trail 0 always
        // included.
        set
        {
            if(_randomTrail != value)
            {
                if (value)
                {
                    PlayerPrefs.SetInt("randomTrail", 1);
                    List<int> canuseList = new List<int>();
                    for (int i = 0; i < TrailArray.Length; i++)
                    {
                        if (TrailArray[i].canuse == 1)
                        {
                            canuseList.Add(i);
                        }
                    }
                    randomTrailButton.color = new Color(0, 192 / 255.0f, 1, 1);
                    SelectTrail(canuseList[Random.Range(0, canuseList.Count)]);
                }
                else
                {
                    randomTrailButton.color = new Color(1, 1, 1, 1);
                    PlayerPrefs.SetInt("randomTrail", 0);
                }
                _randomTrail = value;
            }
        }
    }
    /// <summary>
    /// 开启
    /// </summary>
    public void OpenRandomTrail()
    {
        if (randomTrail)
        {
            randomTrail = false;
        }
        else
        {
            randomTrail = true;
        }
    }
    List<int> _ScoreList = new List<int>();
    /// <summary>
    /// 你分数的Key
    /// </summary>
    internal List<int> ScoreList
    {
        get
        {
            return _ScoreList;
        }

        // Keeps the newest 10 scores by dropping one oldest entry. That is enough because Home
        // adds one score at a time. It then rewrites keys "ScoreList0" upward from the list.
        set
        {
            if(value.Count > 10)
            {
                value.RemoveAt(0);
            }
            for(int i = 0;i<value.Count;i++)
            {
                PlayerPrefs.SetInt("ScoreList" + i, value[i]);
            }
            _ScoreList = value;
        }
    }
    /// <summary>
    /// 点击恢复
    /// </summary>
    public void Home()
    {
        // Closes a run: counts it, adds to the total, stores the score and hands it over as the
        // next scene's experience payout. It also undoes any pause before reloading.
        GameController.instance.gameNum += 1;
        GameController.instance.totalScore += GameController.instance.score;
        _ScoreList.Add(GameController.instance.score);
        ScoreList = _ScoreList;
        GameController.startScore = GameController.instance.score;    //分数转为经验
        GameController.isAddEX = true;
        Time.timeScale = 1;
        ADSHome();
    }
    /// <summary>
    /// Static lists survive scene loads, so they are emptied before scene 0 is loaded again.
    /// </summary>
    private void ADSHome()
    {
        TheGround.theGroundlist.Clear();
        MemoryPool.PoolList.Clear();
        TheGround.createList.Clear();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
    /// <summary>
    /// 评价
    /// </summary>
    public void Evaluate()
    {
        GameManager.RateGame();
    }
    public void Rank()
    {
        GameManager.submitScore("YOUR_LEADERBOARD_ID", GameController.instance.maxScore);
        GameManager.ShowLeaderboardsRequested();
    }
    /// <summary>
    /// 分享
    /// </summary>
    public void Share()
    {
        GameManager.ShareOther();
    }
    /// <summary>
    /// Counts slots whose canuse is nonzero and reports those counts with the totals before opening
    /// the achievements view.
    /// </summary>
    public void Achievement()
    {
        int skinCount = 0;
        for (int i = 0; i < skinArray.Length; i++)
        {
            if (skinArray[i].canuse != 0)
            {
                skinCount++;
            }
        }
        int trailCount = 0;
        for (int i = 0; i < TrailArray.Length; i++)
        {
            if (TrailArray[i].canuse != 0)
            {
                trailCount++;
            }
        }
        AddAchievement.GetAchievement(GameController.instance.totalScore, GameController.instance.gameNum, GameController.instance.dayNum, skinCount, trailCount);
        GameManager.ShowAchievementsRequested();
    }
    /// <summary>
    /// 隐私
    /// </summary>
    public void PRIVATE()
    {
        GameManager.OpenPrivateURL();
    }
    /// <summary>
    /// 开始按钮
    /// </summary>
    public void StartGame()
    {
        GameController.instance.StartGame();
        startWindows.gameObject.SetActive(false);
        gameWindows.gameObject.SetActive(true);
    }
    /// <summary>
    /// 打开语言界面
    /// </summary>
    public void OpenLanguageWindosw()
    {
        languageWindows.gameObject.SetActive(true);
        setWindows.gameObject.SetActive(false);
        setWindows.FindChild("NoADSNum").gameObject.SetActive(false);
    }
    public void OpenHelpWindows()
    {
        setWindows.gameObject.SetActive(false);
        setWindows.FindChild("NoADSNum").gameObject.SetActive(false);
    }
    /// <summary>
    /// 返回设置界面
    /// </summary>
    public void ReturnSetWindows()
    {
        languageWindows.gameObject.SetActive(false);
        setWindows.gameObject.SetActive(true);
    }
    /// <summary>
    /// 打开退出窗口
    /// </summary>
    public void OpenExitWindows()
    {
        // ExitADS is passed as a callback. The start and exit windows swap only when GameManager
        // invokes it.
        GameManager.ExitGame(ExitADS);
    }
    void ExitADS()
    {
        startWindows.gameObject.SetActive(false);
        exitWindows.gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭退出窗口
    /// </summary>
    public void CloseExitWindows()
    {
        startWindows.gameObject.SetActive(true);
        exitWindows.gameObject.SetActive(false);
    }
    /// <summary>
    /// 后退键
    /// </summary>
    void Retreat()
    {
        // The back key acts on the first open window in this order: start, restart, exit;
        // otherwise it returns to settings.
        if (startWindows.gameObject.activeInHierarchy)
        {
            OpenExitWindows();
        }
        else if (reStartWindows.gameObject.activeInHierarchy)
        {
            GameController.instance.Resurgence(false);
        }
        else if (exitWindows.gameObject.activeInHierarchy)
        {
            CloseExitWindows();
        }
        else
        {
            ReturnSetWindows();
        }
    }
    /// <summary>
    /// 是否退出游戏
    /// </summary>
    /// <param name="b">If set to <c>true</c> b.</param>
    public void IsExitGame(bool b)
    {
        if (b)
        {
            Application.Quit();
        }
        else
        {
            CloseExitWindows();
        }
    }
    /// <summary>
    /// 获取金币
    /// </summary>
    public void GetGold()
    {
        AdsManager.ShowRewardAds();
    }
    /// <summary>
    /// 去除广告
    /// </summary>
    public void NoADS()
    {
        GameManager.OpenPay("remove.ads");
    }
    IEnumerator move;
    /// <summary>
    /// 切换窗口
    /// </summary>
    public void ChangeWindows(int index)
    {
        // Taps are ignored while a slide is running. Each tab slot has a pair of sprites: +1/+2,
        // +3/+4, +5/+6, +7/+8 and +9/36. The selected tab shows the second sprite of its pair.
        if (move == null)
        {
            switch (index)
            {
                case 0:
                    changeUI[1].sprite = ResManage.changUI[changeUIindex * 12 + 2];
                    changeUI[2].sprite = ResManage.changUI[changeUIindex * 12 + 3];
                    changeUI[3].sprite = ResManage.changUI[changeUIindex * 12 + 5];
                    changeUI[4].sprite = ResManage.changUI[changeUIindex * 12 + 7];
                    changeUI[5].sprite = ResManage.changUI[changeUIindex * 12 + 9];
                    break;
                case 1: changeUI[1].sprite = ResManage.changUI[changeUIindex * 12 + 1];
                    changeUI[2].sprite = ResManage.changUI[changeUIindex * 12 + 4];
                    changeUI[3].sprite = ResManage.changUI[changeUIindex * 12 + 5];
                    changeUI[4].sprite = ResManage.changUI[changeUIindex * 12 + 7];
                    changeUI[5].sprite = ResManage.changUI[changeUIindex * 12 + 9];
                    break;
                case 2:
                    changeUI[1].sprite = ResManage.changUI[changeUIindex * 12 + 1];
                    changeUI[2].sprite = ResManage.changUI[changeUIindex * 12 + 3];
                    changeUI[3].sprite = ResManage.changUI[changeUIindex * 12 + 5];
                    changeUI[4].sprite = ResManage.changUI[changeUIindex * 12 + 7];
                    changeUI[5].sprite = ResManage.changUI[36];
                    break;
                case 3: changeUI[1].sprite = ResManage.changUI[changeUIindex * 12 + 1];
                    changeUI[2].sprite = ResManage.changUI[changeUIindex * 12 + 3];
                    changeUI[3].sprite = ResManage.changUI[changeUIindex * 12 + 6];
                    changeUI[4].sprite = ResManage.changUI[changeUIindex * 12 + 7];
                    changeUI[5].sprite = ResManage.changUI[changeUIindex * 12 + 9];
                    break;
                case 4: changeUI[1].sprite = ResManage.changUI[changeUIindex * 12 + 1];
                    changeUI[2].sprite = ResManage.changUI[changeUIindex * 12 + 3];
                    changeUI[3].sprite = ResManage.changUI[changeUIindex * 12 + 5];
                    changeUI[4].sprite = ResManage.changUI[changeUIindex * 12 + 8];
                    changeUI[5].sprite = ResManage.changUI[changeUIindex * 12 + 9];
                    break;
                default: break;
            }
            // Tab 2 lowers the level panel and brings the player to z 0. Every other tab raises
            // the panel and moves the player back to z -5.
            if (index == 2)
            {
                LVPos.transform.DOMove(LVDown.position, 0.3f).OnComplete(delegate ()
                {

                });
                Player.instance.transform.DOMove(new Vector3(0, Player.playerHight, 0), 0.3f).OnComplete(delegate ()
                {

                });
            }
            else
            {
                LVPos.transform.DOMove(LVUP.position, 0.3f).OnComplete(delegate ()
                {

                });
                Player.instance.transform.DOMove(Vector3.forward * -5 + new Vector3(0, Player.playerHight, 0), 0.3f).OnComplete(delegate ()
                {

                });
            }
            move = IEMoveWimdow(index);
            StartCoroutine(move);
        }
    }
    IEnumerator IEMoveWimdow(int index)
    {
        int timeindex = 0;
        // The step is a tenth of the gap to x = -index*width. Example: width 800, at tab 2 (x
        // -1600), choosing tab 0 gives -160, so the grid moves 160 right per frame and ends at 0.
        float movedir = (windowsGrid.transform.localPosition.x - -index * Screen.width) / 10;
        if(movedir == 0 && index == 2)
        {
            AudioController.instance.audioSource.PlayOneShot(AudioController.instance.shipFly);
        }
        else
        {
            AudioController.instance.audioSource.PlayOneShot(AudioController.instance.UIChange);
        }
        while (true)
        {
            // Choosing tab 2 while already on it starts the game instead of sliding. move stays
            // set, so later ChangeWindows calls are ignored until the scene reloads.
            if(movedir == 0 && index == 2)
            {
                StartGame();
                break;
            }
            windowsGrid.transform.localPosition += Vector3.left * movedir;
            timeindex++;
            if(timeindex == 10)
            {
                // Ends exactly on the window, so the float steps leave no remainder.
                windowsGrid.transform.localPosition = Vector3.left * index * Screen.width;
                move = null;
                break;
            }
            yield return 0;
        }
    }
    public Transform startplane;
    /// <summary>
    /// 创建ex
    /// </summary>
    public void CreateEX()
    {
        jiyanxianshi = 2f;
        // Random.Range's int upper bound is exclusive, so one of the first four orb prefabs is
        // picked.
        GameObject ex = Instantiate(ResManage.ex[Random.Range(0, 4)]);
        ex.transform.parent = startWindows;
        ex.transform.position = exEndpos.position;
        // Each axis offset is -4 to 4 in steps of 0.04.
        Vector3 endpos = exEndpos.position + new Vector3(Random.Range(-100, 101) * 0.04f, Random.Range(-100, 101) * 0.04f);
        // Offsets longer than 4 (squared length over 16) are cut to length 4. A (4, 4) corner at
        // about 5.66 becomes 4 along the same direction.
        if ((endpos - ex.transform.position).sqrMagnitude > 16)
        {
            endpos = ex.transform.position + (endpos - ex.transform.position).normalized * 4;
        }
        ex.transform.position = endpos;
        // Each orb flies home in 0.5 s, adds one experience and is deactivated, not destroyed.
        ex.transform.DOMove(exEndpos.position, 0.5f).OnComplete(delegate ()
        {
            GameController.instance.myEx += 1;
            ex.SetActive(false);
        });
    }
    public void OpenGift()
    {
        StartCoroutine("IEOpenGift");
    }
    /// <summary>
    /// 打开礼物
    /// </summary>
    /// <returns>The open gift.</returns>
    IEnumerator IEOpenGift()
    {
        getGift.gameObject.SetActive(false);
        getGift.transform.parent.gameObject.SetActive(false);
        // Ten coins, one per frame, each worth 10 gold, so a gift pays 100. Each coin bursts to a
        // spot within 1 unit in 0.2 s, then flies to giftEndPos in 0.5 s.
        for (int i = 0; i < 10; i++)
        {
            yield return 0;
            AudioController.instance.audioSource.PlayOneShot(AudioController.instance.getGold);
            GameObject ex = Instantiate(ResManage.ex[4]);
            ex.transform.parent = startWindows;
            ex.transform.eulerAngles = Vector3.forward * Random.Range(0, 181);
            ex.transform.position = giftStartPos.position;
            Vector3 startpos = giftStartPos.position + new Vector3(Random.Range(-100, 101) * 0.01f, Random.Range(-100, 101) * 0.01f);
            AudioController.instance.audioSource.PlayOneShot(AudioController.instance.getGold);
            ex.transform.DOMove(startpos, 0.2f).OnComplete(delegate ()
            {
                ex.transform.DOMove(giftEndPos.position, 0.5f).OnComplete(delegate ()
                {
                    GameController.instance.gold += 10;
                    ex.SetActive(false);
                });
            });
        }
        StartCoroutine("IEReturnGiftCountDown");
    }
    IEnumerator IEReturnGiftCountDown()
    {
        // The 0.8 s wait outlasts a coin's 0.7 s of flight. Then the next, longer wait step starts
        // from zero with the countdown shown again.
        yield return new WaitForSeconds(0.8f);
        giftLV += 1;
        giftTime = 0;
        getGift.gameObject.SetActive(false);
        getGift.transform.parent.gameObject.SetActive(true);
        GiftCountDown.gameObject.SetActive(true);
    }
    public Transform giftStartPos;
    public Transform giftEndPos;
}
