/*
 * Lazily loads and caches the game's art from Resources folders: player skins, skin previews,
 * trails, trail icons, shop and UI sprites, ground segments, lines, flags, sky and ground
 * materials, and two single effect prefabs. Each property loads its whole set on first read and
 * returns the same array afterwards, with entries indexed by the numeric asset name inside the
 * folder. Because the caches are static, they live for the whole run and are shared by every
 * caller. ShopTrail reads trailuse for its selected look, and TheGround reads theGround when its
 * pool is empty.
 */
using UnityEngine;

public class ResManage
{
    //人物
    static GameObject[] _player;//皮肤填充
    /// <summary>
    /// The previews sit in the same PlayerSkin folder as the skins, under names offset by 100.
    /// </summary>
    static GameObject[] _playeruse;//皮肤预览
    public static GameObject[] player
    {
        get
        {
            if (_player == null)
            {
                // The loop loads assets named "0" to "22", so adding a skin means raising this
                // count.
                _player = new GameObject[23];
                // The array is non-null once this loop has run, so an asset missing here stays
                // null in its slot and is never loaded again.
                for (int index = 0; index < _player.Length; index++)
                {
                    _player[index] = Resources.Load<GameObject>("PlayerSkin/" + index);
                }
            }
            return _player;
        }
    }
    public static GameObject[] playeruse
    {
        get
        {
            if (_playeruse == null)
            {
                _playeruse = new GameObject[23];
                for (int index = 0; index < _playeruse.Length; index++)
                {
                    // Index 5 loads the asset named "105", so each preview shares its index with
                    // the skin at that index in player.
                    _playeruse[index] = Resources.Load<GameObject>("PlayerSkin/" + (100 + index));
                }
            }
            return _playeruse;
        }
    }
    //拖尾
    static GameObject[] _trail;
    public static GameObject[] trail
    {
        get
        {
            if (_trail == null)
            {
                _trail = new GameObject[15];
                for (int index = 0; index < _trail.Length; index++)
                {
                    _trail[index] = Resources.Load<GameObject>("TrailSkin/" + index);
                }
            }
            return _trail;
        }
    }
    //商店背景
    static Sprite[] _shopbackground;
    public static Sprite[] shopbackground
    {
        get
        {
            if (_shopbackground == null)
            {
                _shopbackground = new Sprite[4];
                for (int index = 0; index < _shopbackground.Length; index++)
                {
                    _shopbackground[index] = Resources.Load<Sprite>("UI/" + index);
                }
            }
            return _shopbackground;
        }
    }
    //地面
    static GameObject[] _theGround;
    public static GameObject[] theGround
    {
        get
        {
            if (_theGround == null)
            {
                // TheGround.CreateTheGround indexes this array with
                // GameController.instance.theGroundNum plus 0 to 9 when no pooled segment is
                // found. That sum has to stay below 60, or the lookup throws.
                _theGround = new GameObject[60];
                for (int index = 0; index < _theGround.Length; index++)
                {
                    _theGround[index] = Resources.Load<GameObject>("TheGround/" + index);
                }
            }
            return _theGround;
        }
    }
    //线
    static GameObject[] _ex;
    public static GameObject[] ex
    {
        get
        {
            if (_ex == null)
            {
                _ex = new GameObject[5];
                for (int index = 0; index < _ex.Length; index++)
                {
                    _ex[index] = Resources.Load<GameObject>("Line/" + index);
                }
            }
            return _ex;
        }
    }
    //国旗
    static Sprite[] _nationalFlag;
    internal static Sprite[] nationalFlag
    {
        get
        {
            if (_nationalFlag == null)
            {
                _nationalFlag = new Sprite[25];
                for (int index = 0; index < _nationalFlag.Length; index++)
                {
                    _nationalFlag[index] = Resources.Load<Sprite>("Flag/" + index);
                }
            }
            return _nationalFlag;
        }
    }
    /// <summary>
    /// Like the arrays above, the sky materials are loaded once and are addressed by their numeric
    /// names, here "0" to "5".
    /// </summary>
    static Material[] _skyMaterials;
    internal static Material[] skyMaterials
    {
        get
        {
            if (_skyMaterials == null)
            {
                _skyMaterials = new Material[6];
                for (int index = 0; index < _skyMaterials.Length; index++)
                {
                    _skyMaterials[index] = Resources.Load<Material>("SkyMaterial/" + index);
                }
            }
            return _skyMaterials;
        }
    }
    static Sprite[] _changUI;
    internal static Sprite[] changUI
    {
        get
        {
            if (_changUI == null)
            {
                _changUI = new Sprite[37];
                for (int index = 0; index < _changUI.Length; index++)
                {
                    // The sprites are loaded from a subfolder of UI, separate from the shop
                    // backgrounds.
                    _changUI[index] = Resources.Load<Sprite>("UI/default/" + index);
                }
            }
            return _changUI;
        }
    }
    static Material[] _theGroundMaterial;
    internal static Material[] theGroundMaterial
    {
        get
        {
            if (_theGroundMaterial == null)
            {
                _theGroundMaterial = new Material[6];
                for (int index = 0; index < _theGroundMaterial.Length; index++)
                {
                    _theGroundMaterial[index] = Resources.Load<Material>("Materials/" + index);
                }
            }
            return _theGroundMaterial;
        }
    }
    static Sprite[] _trailIcon;
    internal static Sprite[] trailIcon
    {
        get
        {
            if (_trailIcon == null)
            {
                _trailIcon = new Sprite[15];
                for (int index = 0; index < _trailIcon.Length; index++)
                {
                    _trailIcon[index] = Resources.Load<Sprite>("TrailIcon/" + index);
                }
            }
            return _trailIcon;
        }
    }
    static Sprite[] _trailuse;
    internal static Sprite[] trailuse
    {
        get
        {
            if (_trailuse == null)
            {
                // Only two states exist: index 0 is the unselected look and index 1 is the
                // selected look, used by ShopTrail.NotSelect and Select.
                _trailuse = new Sprite[2];
                for (int index = 0; index < _trailuse.Length; index++)
                {
                    _trailuse[index] = Resources.Load<Sprite>("UI/weituo/" + index);
                }
            }
            return _trailuse;
        }
    }
    static GameObject _exceedBrand;
    public static GameObject exceedBrand
    {
        get
        {
            // Unlike the arrays, a single asset is checked for null on every read. If the load
            // returns null, the next read tries again.
            if (_exceedBrand == null)
            {
                _exceedBrand = Resources.Load<GameObject>("ExceedBrand");
            }
            return _exceedBrand;
        }
    }
    static GameObject _goldBoom;
    public static GameObject goldBoom
    {
        get
        {
            // Loaded the same way as exceedBrand, on first read with a retry while the result is
            // null.
            if (_goldBoom == null)
            {
                _goldBoom = Resources.Load<GameObject>("GoldBoom");
            }
            return _goldBoom;
        }
    }
}
