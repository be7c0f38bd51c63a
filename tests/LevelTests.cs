/*
 * Checks level packs and levels. A pack button fills the selector with its levels only when the
 * pack is unlocked, and each level button shows either a padded id or a lock. Choosing a level
 * shows its introduction, and dismissing it starts play. A game-over score is kept per level and
 * unlocks what follows. Child finds a named child of a button, and LevelButtons reads the
 * selector's button list after a pack has filled it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    static GameObject Child(Component button, string name)
    {
        // transform.Find searches only direct children by name; a missing name gives null, which
        // then fails on .gameObject.
        return button.transform.Find(name).gameObject;
    }

    static List<LevelSelectButton> LevelButtons
    {
        get { return LevelSelector.Instance.LevelSelectButtons; }
    }

    [Fact]
    public void OpenPackFillsTheSelectorAndLockedPackDoesNothing()
    {
        Scene scene = Scene.Build();
        EngineLoop.Run(1);
        LevelPackSelectButton pack1 = scene.PackButtons[0], pack2 = scene.PackButtons[1];
        Assert.True(pack1.GetComponent<Button>().interactable);
        Assert.False(Child(pack1, "Lock").activeSelf);
        Assert.False(pack2.GetComponent<Button>().interactable);
        Assert.True(Child(pack2, "Lock").activeSelf);

        pack2.Action();
        // Action on a locked pack leaves the current pack null.
        Assert.Null(LevelManager.Instance.CurrentPack);

        pack1.Action();
        Assert.Equal(1, LevelManager.Instance.CurrentPackId);
        Assert.Equal(3, LevelManager.Instance.CurrentPack.Count);
        // Pack 1 holds three levels and the selector has four buttons, so the spare fourth is
        // hidden.
        Assert.Equal(new[] { true, true, true, false }, LevelButtons.Select(button => button.gameObject.activeSelf));
    }

    [Fact]
    public void LevelButtonsShowTheirPaddedIdOrTheirLock()
    {
        Scene.Build();
        EngineLoop.Run(1);
        LevelSelectButton open = LevelButtons[0], locked = LevelButtons[1];
        // Ids are zero-padded to three digits: 1 gives "001", 42 gives "042", and 100 needs no
        // padding.
        Assert.Equal("001", Child(open, "id").GetComponent<Text>().text);
        Assert.True(open.GetComponent<Button>().interactable);
        Assert.Equal(new[] { true, false, true }, new[] { "id", "Image", "Stars Widget" }.Select(name => Child(open, name).activeSelf));
        Assert.False(locked.GetComponent<Button>().interactable);
        // A locked level hides its id and stars and shows the lock image instead.
        Assert.Equal(new[] { false, true, false }, new[] { "id", "Image", "Stars Widget" }.Select(name => Child(locked, name).activeSelf));

        locked.Action();
        Assert.Null(LevelManager.Instance.CurrentLevel);

        open.id = 42;
        open.DisplayLevelId();
        Assert.Equal("042", Child(open, "id").GetComponent<Text>().text);
        open.id = 100;
        open.DisplayLevelId();
        Assert.Equal("100", Child(open, "id").GetComponent<Text>().text);
    }

    [Fact]
    public void ChosenLevelShowsItsIntroductionWhoseDismissalStartsGameplay()
    {
        Scene scene = Scene.Build();
        EngineLoop.Run(1);
        scene.PackButtons[0].Action();
        LevelButtons[0].Action();
        PanelIntroduction intro = PanelIntroduction.Instance;
        Assert.Equal(1, LevelManager.Instance.CurrentLevel.id);
        Assert.True(intro.gameObject.activeSelf);
        Assert.Equal(new[] { "Level 1", "First steps", "Score 10 points for a star." }, new[] { intro.Title1.text, intro.Title2.text, intro.Text.text });
        Assert.Contains("[Audio] Managers plays Introduction", Output);
        EngineLoop.Run(2);
        // Two seconds after the introduction appears its fade has nearly finished, with alpha
        // between 0.95 and 1.
        Assert.InRange(intro.GetComponent<CanvasGroup>().alpha, 0.95f, 1f);

        intro.DismissIntroduction();
        Assert.Equal(GameManager.GameState.INGAME, GameManager.Instance.CurrentGameState);
        Assert.Contains("[Audio] Managers plays Dismiss", Output);
        EngineLoop.Run(2);
        // Two seconds after dismissal the panel has turned itself off.
        Assert.False(intro.gameObject.activeSelf);

        GameManager.Instance.GameOver();
        intro.DismissIntroduction();
        // Once the game is over, dismissing the introduction no longer returns the state to
        // INGAME.
        Assert.Equal(GameManager.GameState.GAMEOVER, GameManager.Instance.CurrentGameState);
    }

    [Fact]
    public void GameOverKeepsTheLevelsBestScoreWhichOpensTheNextLevel()
    {
        Scene scene = Scene.Build();
        EngineLoop.Run(1);
        scene.PackButtons[0].Action();
        LevelButtons[0].Action();
        PanelIntroduction.Instance.DismissIntroduction();
        GameManager.Instance.SetScore(25);
        GameManager.Instance.GameOver();
        EngineLoop.Run(1);
        // The score saved for pack 1, level 1 is the game-over score, 25.
        Assert.Equal(25, UserProgression.GetScoreForLevel(1, 1));
        Assert.Equal("25", scene.LevelScore.text);

        scene.PackButtons[0].Action();
        StarsWidget stars = Child(LevelButtons[0], "Stars Widget").GetComponent<StarsWidget>();
        // With one star per 10 points, 25 lights two of the three stars.
        Assert.Equal(new[] { true, true, false }, stars.Stars.Select(star => star.activeSelf));
        Assert.True(LevelButtons[1].GetComponent<Button>().interactable);
        // A score on level 1 opens level 2 only; level 3 stays locked.
        Assert.False(LevelButtons[2].GetComponent<Button>().interactable);

        GameManager.Instance.StartGameplay();
        GameManager.Instance.SetScore(5);
        GameManager.Instance.GameOver();
        // The later, lower score of 5 does not replace the stored 25.
        Assert.Equal(25, UserProgression.GetScoreForLevel(1, 1));
    }

    [Fact]
    public void PackTwoOpensOnceTheLastLevelOfPackOneHasAScore()
    {
        Scene scene = Scene.Build();
        EngineLoop.Run(1);
        UserProgression.SetScoreForLevel(1, 2, 40);
        // A score on level 2 is not enough; pack 2 waits for the last level of pack 1.
        Assert.False(UserProgression.IsPackUnlocked(2));

        // Even a score of 0 counts for level 3.
        UserProgression.SetScoreForLevel(1, 3, 0);
        // The pack button does not refresh by itself here, so its state is updated before the
        // checks.
        scene.PackButtons[1].UpdateButtonState();
        Assert.True(scene.PackButtons[1].GetComponent<Button>().interactable);
        Assert.False(Child(scene.PackButtons[1], "Lock").activeSelf);

        scene.PackButtons[1].Action();
        Assert.Equal(2, LevelManager.Instance.CurrentPackId);
        // The first three buttons now belong to pack 2, whose first level is open and whose second
        // is locked.
        Assert.All(LevelButtons.Take(3), button => Assert.Equal(2, button.PackId));
        Assert.True(LevelButtons[0].GetComponent<Button>().interactable);
        Assert.False(LevelButtons[1].GetComponent<Button>().interactable);
    }
}
