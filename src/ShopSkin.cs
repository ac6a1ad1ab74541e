/*
 * Drives one skin entry in the shop. It shows the price, hides the price and gold icon once the
 * skin is owned, and scales the entry by its vertical distance from a focus height. Ownership is
 * kept in PlayerPrefs under a key built from the parent object's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopSkin : MonoBehaviour
{
    int _myskinPrice;
    internal int myskinPrice
    {
        get
        {
            return _myskinPrice;
        }
        set
        {
            // The text is written even for owned skins, but it is hidden right after when canuse
            // is 1.
            transform.parent.FindChild("Text").GetComponent<Text>().text = value.ToString();
            if (canuse == 1)
            {
                transform.parent.FindChild("Text").gameObject.SetActive(false);
                transform.parent.FindChild("Gold").gameObject.SetActive(false);
            }
            _myskinPrice = value;
        }
    }
    int _canuse;
    internal int canuse
    {
        get
        {
            // The getter rereads PlayerPrefs on each access, so it reflects writes made elsewhere.
            _canuse = PlayerPrefs.GetInt("ShopSkincanuse" + transform.parent.name);
            return _canuse;
        }
        set
        {
            // The setter compares against the last cached value and writes only on a change.
            if (_canuse != value)
            {
                PlayerPrefs.SetInt("ShopSkincanuse" + transform.parent.name, value);
                _canuse = value;
            }
        }
    }

    private void Awake()
    {
        if (transform.name != "0")
        {
            canuse = PlayerPrefs.GetInt("ShopSkincanuse" + transform.name);
        }
        else//默认皮肤
        {
            // The entry named "0" is the default skin and is always treated as owned.
            canuse = 1;
        }
    }
    void Start ()
    {
		
	}
	
	void Update ()
    {
        // The entry is largest at y 1.1. For example, at y 1.1 the distance is 0, which clamps to
        // 1, giving a factor of 2.5 - 1 = 1.5; at a distance of 1.5 or more the factor is 1. The
        // result is also scaled by screen height relative to 1280.
        float _y=transform.position.y-1.1f;
        if (_y < 0) _y *= -1;
        if (_y > 1.5f)
        {
            _y = 1.5f;
        }
        else if (_y < 1)
        {
            _y = 1;
        }
        _y = 2.5f - _y;
        transform.localScale = Vector3.one * 250 * (Screen.height / 1280f) * _y;
    }
    internal void Select()
    {
        transform.parent.FindChild("use").gameObject.SetActive(true);
        // Layer 5 is Unity's built-in UI layer. Only the Ship object and its direct children are
        // switched, not deeper descendants.
        transform.FindChild("Ship").gameObject.layer = 5;
        for (int index = 0; index < transform.FindChild("Ship").childCount; index++)
        {
            transform.FindChild("Ship").GetChild(index).gameObject.layer = 5;
        }
    }
    internal void NotSelect()
    {
        transform.parent.FindChild("use").gameObject.SetActive(false);
        transform.FindChild("Ship").gameObject.layer = 0;
        for (int index = 0; index < transform.FindChild("Ship").childCount; index++)
        {
            transform.FindChild("Ship").GetChild(index).gameObject.layer = 0;
        }
    }
}
