/*
 * Checks small UI helpers: canvas-group fades that remove themselves when done, a scale tween
 * played once or looped, a text copier, and a drag passed from a button to its scroll list. Each
 * helper is driven only by EngineLoop frames or by direct event calls.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiEffectTests : SceneTest
{
    [Fact]
    public void FadesRunOverTheirDurationThenRemoveThemselves()
    {
        CanvasGroup group = Scene.Add<CanvasGroup>("Panel");
        group.gameObject.AddComponent<CanvasGroupFadeIn>().Duration = 1;
        EngineLoop.Run(0.5f);
        // Halfway through a 1 s fade in, alpha is near 0.5; after 1.05 s it is near 1 and the
        // component has removed itself.
        Assert.InRange(group.alpha, 0.45f, 0.55f);
        EngineLoop.Run(0.55f);
        Assert.InRange(group.alpha, 0.95f, 1f);
        Assert.Null(group.GetComponent<CanvasGroupFadeIn>());

        group.gameObject.AddComponent<CanvasGroupFadeOut>().Duration = 1;
        EngineLoop.Run(0.5f);
        Assert.InRange(group.alpha, 0.45f, 0.55f);
        EngineLoop.Run(0.5f);
        // A finished fade out turns its object off as well as removing itself.
        Assert.False(group.gameObject.activeSelf);
        Assert.Null(group.GetComponent<CanvasGroupFadeOut>());
    }

    [Fact]
    public void FadeWithoutCanvasGroupLogsAnErrorAndRemovesItself()
    {
        GameObject panel = new GameObject("Panel");
        panel.AddComponent<CanvasGroupFadeIn>();
        panel.AddComponent<CanvasGroupFadeOut>();
        // With no CanvasGroup present, each fade logs its own error on the first frame and removes
        // itself.
        EngineLoop.Frame(0.1f);
        Assert.Contains("Error: [CanvasGroupFadeIn] Can't find CanvasGroup component. Aborting fadein.", Output);
        Assert.Contains("Error: [CanvasGroupFadeOut] Can't find CanvasGroup component. Aborting fadeout.", Output);
        Assert.Null(panel.GetComponent<CanvasGroupFadeIn>());
        Assert.Null(panel.GetComponent<CanvasGroupFadeOut>());
    }

    [Fact]
    public void ScaleTweenRunsOnceOrLoopsWithItsSnapBack()
    {
        Vector3 target = new Vector3(2, 2, 2);
        LeanTweenScale once = Scene.Add<LeanTweenScale>("Once");
        once.TargetScale = target;
        once.Duration = 1;
        LeanTweenScale loop = Scene.Add<LeanTweenScale>("Loop");
        loop.TargetScale = target;
        loop.Duration = 1;
        loop.Loop = true;
        EngineLoop.Frame(0.5f);
        EngineLoop.Frame(0.5f);
        // The first 0.5 s frame only starts the tween, so after two frames the scale is halfway
        // from 1 to 2, at 1.5.
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), once.transform.localScale);
        EngineLoop.Frame(0.5f);
        Assert.Equal(target, once.transform.localScale);
        Assert.Equal(target, loop.transform.localScale);
        Assert.False(LeanTween.isTweening(once.gameObject));

        // Shortly after reaching its target, the looping tween snaps back to scale one, while the
        // single tween stays at 2.
        EngineLoop.Frame(0.15f);
        Assert.Equal(Vector3.one, loop.transform.localScale);
        Assert.Equal(target, once.transform.localScale);
        EngineLoop.Run(0.6f);
        // About 0.6 s into the next cycle the loop is near halfway again, and after 1.2 s it is
        // back at one.
        Assert.InRange(loop.transform.localScale.x, 1.4f, 1.6f);
        EngineLoop.Run(0.6f);
        Assert.Equal(Vector3.one, loop.transform.localScale);
    }

    [Fact]
    public void CopyTextContentMirrorsItsTarget()
    {
        Text target = Scene.Add<Text>("Target");
        CopyTextContent copy = Scene.Add<Text>("Copy").gameObject.AddComponent<CopyTextContent>();
        copy.TargetText = target;
        target.text = "42";
        EngineLoop.Frame(0.1f);
        // After one frame the copy shows the target's text.
        Assert.Equal("42", copy.GetComponent<Text>().text);
    }

    [Fact]
    public void DragOverAButtonScrollsItsList()
    {
        DrivableScrollRect list = Scene.Add<DrivableScrollRect>("List");
        list.verticalNormalizedPosition = 1;
        RedirectEvents button = Scene.Add<RedirectEvents>("Button", list.transform);
        button.m_Target = list;
        PointerEventData drag = new PointerEventData { delta = new Vector2(0, 0.25f) };
        button.OnInitializePotentialDrag(drag);
        button.OnBeginDrag(drag);
        button.OnDrag(drag);
        button.OnEndDrag(drag);
        // A drag of 0.25 upward on the button moves the list's normalized position from 1 to 0.75.
        Assert.Equal(0.75f, list.verticalNormalizedPosition);
    }
}
