/*
 * Exercises the co-op player list and the high-score board in a scene rebuilt for each case.
 * BuildList pairs each fake player with one name widget by index, so player i, its connection flag
 * and m_PlayerNames[i] line up. The cases then drive frames through EngineLoop and read each
 * widget's active state, text, font size and scroll position. The board case checks which two
 * submissions stay on display and that their scale tweens finish.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoopTests : SceneTest
{
    /// <summary>
    /// The length of connected sets how many players and name widgets are built, one flag per
    /// player; the starting highlight of 2 needs lists of at least three.
    /// </summary>
    static MP_CoopListWidget BuildList(bool coopMode, params bool[] connected)
    {
        MP_PlayerManager manager = Scene.Add<MP_PlayerManager>("Player Manager");
        manager.COOP_MODE = coopMode;
        MP_CoopListWidget list = Scene.Add<MP_CoopListWidget>("Co-op List");
        list.m_ScrollRect = Scene.Add<ScrollRect>("Scroll", list.transform);
        list.Highlighted = 2;
        for (int i = 0; i < connected.Length; i++)
        {
            // Each player gets a child named exactly "Player Name", the path later looked up
            // through transform.Find when a player is renamed.
            GameObject player = new GameObject("Player " + i);
            Scene.Add<Text>("Player Name", player.transform).text = "P" + i;
            manager.PLAYERS.Add(player);
            manager.Player_Connected.Add(connected[i]);
            MP_CoopListWidgetName name = Scene.Add<MP_CoopListWidgetName>("Name " + i, list.transform);
            // The name widget reads its label from m_PlayerName, so a Text is attached on the
            // widget's own object.
            name.m_PlayerName = name.gameObject.AddComponent<Text>();
            list.m_PlayerNames.Add(name);
        }
        return list;
    }

    [Fact]
    public void CoopListShowsConnectedPlayersAndScrollsToTheHighlight()
    {
        MP_CoopListWidget list = BuildList(true, true, false, true, true);
        // The checks that follow expect the scroll to have settled within these 8.2 seconds.
        EngineLoop.Run(8.2f);
        // Player 1 was built disconnected, so only its widget is inactive.
        Assert.Equal(new[] { true, false, true, true }, list.m_PlayerNames.Select(name => name.gameObject.activeSelf));
        Assert.Equal("P2", list.m_PlayerNames[2].m_PlayerName.text);
        Assert.Equal(new[] { false, false, true, false }, list.m_PlayerNames.Select(name => name.IsHighlighted));
        // Three connected players with the highlight on index 2 are expected to leave the scroll
        // at 1 - 1/3, about 0.6667, compared to four decimal places.
        Assert.Equal(1 - 1f / 3, list.m_ScrollRect.verticalNormalizedPosition, 4);

        MP_PlayerManager.Instance.SetPlayerConnected(1, true);
        // No frame passes here, so the connection change shows on the widget at once.
        Assert.True(list.m_PlayerNames[1].gameObject.activeSelf);

        MP_PlayerManager.Instance.PLAYERS[0].transform.Find("Player Name").GetComponent<Text>().text = "Renamed";
        EngineLoop.Frame(0.01f);
        // A plain frame does not pick up the rename; the label refreshes only after the U key is
        // pressed.
        Assert.Equal("P0", list.m_PlayerNames[0].m_PlayerName.text);
        EngineLoop.PressKey(KeyCode.U);
        EngineLoop.Frame(0.01f);
        Assert.Equal("Renamed", list.m_PlayerNames[0].m_PlayerName.text);

        for (int i = 0; i < 4; i++)
            MP_PlayerManager.Instance.SetPlayerConnected(i, false);
        EngineLoop.Frame(0.1f);
        MP_PlayerManager.Instance.SetPlayerConnected(2, true);
        EngineLoop.Run(8.2f);
        // With player 2 the only one connected, the scroll is expected back at the top, 1.
        Assert.Equal(1, list.m_ScrollRect.verticalNormalizedPosition, 4);
    }

    [Fact]
    public void HighlightedNameGrowsThenShrinksBack()
    {
        MP_CoopListWidget list = BuildList(true, true);
        MP_CoopListWidgetName name = list.m_PlayerNames[0];
        list.Highlighted = 0;
        // After 0.75 s the font is partway up, between 58 and 62, and by 1.05 s it reaches 70;
        // highlight 5 has no widget, so the name then shrinks back to 50.
        EngineLoop.Run(0.75f);
        Assert.InRange(name.m_PlayerName.fontSize, 58, 62);
        EngineLoop.Run(0.3f);
        Assert.Equal(70, name.m_PlayerName.fontSize);

        list.Highlighted = 5;
        EngineLoop.Run(1.1f);
        Assert.Equal(50, name.m_PlayerName.fontSize);
    }

    [Fact]
    public void NameIsHiddenOutsideCoopMode()
    {
        MP_CoopListWidget list = BuildList(false, true);
        EngineLoop.Frame(0.1f);
        Assert.False(list.m_PlayerNames[0].gameObject.activeSelf);
    }

    [Fact]
    public void HighScoreBoardKeepsTheBestAndTheRunnerUp()
    {
        // SoundManager is added beside an AudioSource on the object named "Sound", the name that
        // appears in the audio log line.
        Scene.Add<AudioSource>("Sound").gameObject.AddComponent<SoundManager>();
        MP_HighScoreWidget board = Scene.Add<MP_HighScoreWidget>("Board");
        board.m_BestGO = new GameObject("Best");
        board.m_BestNameDisplayer = Scene.Add<Text>("Name", board.m_BestGO.transform);
        board.m_BestScoreDisplayer = Scene.Add<Text>("Score", board.m_BestGO.transform);
        board.m_RunnerUpGO = new GameObject("Runner-up");
        board.m_RunnerUpNameDisplayer = Scene.Add<Text>("Name", board.m_RunnerUpGO.transform);
        board.m_RunnerUpScoreDisplayer = Scene.Add<Text>("Score", board.m_RunnerUpGO.transform);
        board.NewHighScoreSound = new AudioClip { name = "New High Score" };
        EngineLoop.Frame(0.1f);

        board.SubmitScore(10, "Ann");
        board.SubmitScore(7, "Bob");
        // Dan ties Bob at 7 and does not replace him, so a tie keeps the earlier runner-up; across
        // the three submissions the sound plays once.
        board.SubmitScore(7, "Dan");
        Assert.Equal(new[] { "Ann", "10", "Bob", "7" }, new[] { board.m_BestNameDisplayer.text, board.m_BestScoreDisplayer.text, board.m_RunnerUpNameDisplayer.text, board.m_RunnerUpScoreDisplayer.text });
        Assert.Equal(1, Count(Output, "[Audio] Sound plays New High Score"));
        Assert.True(LeanTween.isTweening(board.m_BestGO));
        Assert.True(LeanTween.isTweening(board.m_RunnerUpGO));

        EngineLoop.Run(0.1f);
        board.SubmitScore(12, "Eve");
        // Eve's 12 beats Ann's 10, so Ann moves down to runner-up with her 10.
        Assert.Equal(new[] { "Eve", "Ann", "10" }, new[] { board.m_BestNameDisplayer.text, board.m_RunnerUpNameDisplayer.text, board.m_RunnerUpScoreDisplayer.text });
        EngineLoop.Run(0.5f);
        Assert.Equal(Vector3.one, board.m_BestGO.transform.localScale);
        Assert.Equal(Vector3.one, board.m_RunnerUpGO.transform.localScale);
        Assert.False(LeanTween.isTweening(board.m_BestGO));
    }
}
