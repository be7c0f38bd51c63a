using UnityEngine;

public static class UserWallet
{
    const string BalanceKey = "User Balance";

    public static int Balance
    {
        get { return PlayerPrefs.GetInt(BalanceKey, 0); }
    }

    public static void AddMoneyToBalance(int amount)
    {
        PlayerPrefs.SetInt(BalanceKey, Balance + amount);
    }
}
