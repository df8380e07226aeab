using System;
using Assets.GalleySimulator;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine and DebugLogSalt keep static state: these tests run one at a time and only
// count game time from their own start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static GameController NewGame()
    {
        // Awake runs inside AddComponent, so these fields are set after it, still before the first
        // frame.
        var game = new GameObject().AddComponent<GameController>();
        game.dragText = new GameObject().AddComponent<Text>();
        game.iconSwap = new GameObject();
        return game;
    }

    /// <summary>Frames of 1/64 s, so that 0.25 s steps land on a frame; the pointer moves by step each frame.</summary>
    static void Run(float seconds, float step = 0)
    {
        // The pointer moves before each frame's Update: Run(1, -1) from 500 makes 64 frames and
        // ends the pointer at 436.
        for (var frames = Math.Round(seconds * 64); frames > 0; frames--)
        {
            Input.mousePosition.y += step;
            MonoBehaviour.RunFrame(1 / 64f);
        }
    }

    [Fact]
    public void StartShowsNoFoodAndExpectsDownwardSwipe()
    {
        var game = NewGame();
        Run(1 / 64f);
        Assert.Equal("0", game.dragText.text);
        Assert.Equal(SwapController.directionSwap.down, game.swapController.DirectionSwap);
    }

    [Fact]
    public void DirectionAndArrowFlipEveryFiveSeconds()
    {
        var game = NewGame();
        Run(4.75f);
        Assert.Equal(SwapController.directionSwap.down, game.swapController.DirectionSwap);
        Assert.Equal(1, game.iconSwap.transform.localScale.y);
        // Five seconds in, the expected direction has flipped; the arrow's scale is expected at -1
        // within another 0.25 s.
        Run(0.25f);
        Assert.Equal(SwapController.directionSwap.up, game.swapController.DirectionSwap);
        Run(0.25f);
        Assert.Equal(-1, game.iconSwap.transform.localScale.y);
        Run(5);
        Assert.Equal(SwapController.directionSwap.down, game.swapController.DirectionSwap);
        Assert.Equal(1, game.iconSwap.transform.localScale.y);
    }

    [Fact]
    public void SwipeTheRightWayGathersFoodThatDrainsToZeroAfterRelease()
    {
        var game = NewGame();
        Input.mousePosition = new Vector3(0, 500, 0);
        game.BeginDrag();
        Run(1, -1);
        Assert.Equal("4", game.dragText.text);

        game.EndDrag();
        // After release, food is expected to fall from 4 to 2 in two seconds and stop at 0.
        Run(2);
        Assert.Equal("2", game.dragText.text);
        Run(3);
        Assert.Equal("0", game.dragText.text);
        Assert.Equal(0, game.currentFood);
    }

    [Fact]
    public void DebugLogShowsNewestFirstAndOnlyWhenSwitchedOn()
    {
        var log = new GameObject().AddComponent<DebugLogSalt>();
        log.debugLogText = new GameObject().AddComponent<Text>();
        log.boolShowSaltLog = true;
        // countLog is static and survives earlier tests, so numbering is reset to start at 0.
        DebugLogSalt.countLog = 0;

        DebugLogSalt.inst.AddToDebugLog("first");
        DebugLogSalt.inst.AddToDebugLog("second");
        Assert.Equal("1 ## second\n \n 0 ## first\n \n ", log.debugLogText.text);

        log.boolShowSaltLog = false;
        DebugLogSalt.inst.AddToDebugLog("third");
        Assert.Equal("1 ## second\n \n 0 ## first\n \n ", log.debugLogText.text);
    }

    [Fact]
    public void SampleIsGoodOnlyWhenItMovedTheExpectedWay()
    {
        var swap = new SwapController();
        swap.SetDrag(true, 100);
        // Each sample is compared with the previous one: 100 to 90 goes the expected way down, 90
        // to 90 not at all.
        swap.SetNewData(90);
        Assert.True(swap.IsNormalDrag());
        swap.SetNewData(90);
        Assert.False(swap.IsNormalDrag());

        // ChangeSwap reverses the expected direction, so 90 to 100 then counts as good.
        swap.ChangeSwap(null);
        swap.SetNewData(100);
        Assert.True(swap.IsNormalDrag());
        swap.SetNewData(100);
        Assert.False(swap.IsNormalDrag());
    }

    [Fact]
    public void ArrowFlipsFromMinusOneToOneAndFromAnyOtherScaleToMinusOne()
    {
        var game = NewGame();
        var arrow = new GameObject();
        Run(1 / 64f); // the flip's first step reads the last frame's deltaTime

        arrow.transform.localScale = new Vector3(1, -1, 1);
        game.StartCoroutine(game.IEnumChangeView(arrow, 0.5f));
        Run(0.5f);
        Assert.Equal(1, arrow.transform.localScale.y);

        arrow.transform.localScale = new Vector3(1, 0.5f, 1);
        game.StartCoroutine(game.IEnumChangeView(arrow, 0.5f));
        Run(0.5f);
        Assert.Equal(-1, arrow.transform.localScale.y);
    }

    [Fact]
    public void WrongWaySwipeGrowsNoFoodWhileItDrains()
    {
        var game = NewGame();
        game.currentFood = 10;
        Input.mousePosition = new Vector3(0, 500, 0);
        game.BeginDrag();
        // The pointer rises, against the expected downward swipe; food is read after this lead-in
        // and should drop by exactly one in the next second.
        Run(0.125f, 1);
        var food = game.currentFood;

        Run(1, 1);
        Assert.Equal(food - 1, game.currentFood);
        game.EndDrag();
    }
}
