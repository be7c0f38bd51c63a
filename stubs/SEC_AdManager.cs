// Stand-in for the ad service: there is no ad network, so an ad counts as watched to its end at once.
using UnityEngine;

public class SEC_AdManager : MonoBehaviour
{
    public static SEC_AdManager Instance;

    public bool AdAvailableContinue = true;
    public bool AdAvailableFreeMoney = true;
    public int FreeMoneyReward;

    void Awake()
    {
        Instance = this;
    }

    public void ShowAdForContinue()
    {
        Debug.Log("[Ads] continue ad watched");
        GameManager.Instance.Continue();
    }

    public void ShowAdForVirtualMoney()
    {
        Debug.Log("[Ads] free money ad watched");
        UserWallet.AddMoneyToBalance(FreeMoneyReward);
        HourlyReward.Instance.RewardedActionRewardGiven();
    }
}
