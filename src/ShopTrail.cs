/*
 * Drives one trail entry in the shop. It keeps ownership in PlayerPrefs under the entry's own
 * name, whitens the trail image when ownership changes, and swaps the frame sprite between the two
 * trailuse states when selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopTrail : MonoBehaviour
{
    int _canuse;
    internal int canuse
    {
        get
        {
            _canuse = PlayerPrefs.GetInt("ShopTrailcanuse" + transform.name);
            return _canuse;
        }
        set
        {
            if (_canuse != value)
            {
                PlayerPrefs.SetInt("ShopTrailcanuse" + transform.name, value);
                // The trail image turns white only when the stored value actually changes.
                transform.FindChild("Trail").GetComponent<Image>().color = Color.white;
                _canuse = value;
            }
        }
    }

    private void Awake()
    {
        if (transform.name != "0")
        {
            canuse = PlayerPrefs.GetInt("ShopTrailcanuse" + transform.name);
        }
        else//默认
        {
            // The entry named "0" is the default trail and is always owned.
            canuse = 1;
        }
    }
    internal void Select()
    {
        GetComponent<Image>().sprite = ResManage.trailuse[1];
    }
    internal void NotSelect()
    {
        GetComponent<Image>().sprite = ResManage.trailuse[0];
    }
}
