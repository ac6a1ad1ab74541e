using UnityEngine;

/// <summary>
/// SDK的回调
/// </summary>
public class GameInterfaceImp : GameInterface
{
    //激励广告看完
    public override void RewardAdsFinished()
    {
        // With the revive window open the ad was the revive's; otherwise it was the get gold button's.
        if (UIController.instance.reStartWindows.gameObject.activeInHierarchy)
        {
            GameController.instance.ResurgencePlayer();     //复活
        }
        else
        {
            GameController.instance.gold += 100;            //同一个礼物
        }
    }
}
