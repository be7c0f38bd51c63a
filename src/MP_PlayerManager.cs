using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Slot i of Player_Connected tells whether PLAYERS[i] is in the game. Each player object has a child "Player Name"
/// holding a Text.
/// </summary>
public class MP_PlayerManager : MonoBehaviour
{
    public static MP_PlayerManager Instance;

    public bool COOP_MODE;
    public List<bool> Player_Connected = new List<bool>();
    public List<GameObject> PLAYERS = new List<GameObject>();

    public event Action OnPlayerCountChanged;

    void Awake()
    {
        Instance = this;
    }

    public void SetPlayerConnected(int slot, bool connected)
    {
        Player_Connected[slot] = connected;

        if (OnPlayerCountChanged != null)
            OnPlayerCountChanged();
    }
}
