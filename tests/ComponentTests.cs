/*
 * Exercises single components in isolation. Each test builds bare GameObjects, wires the
 * component's fields by hand, then drives it by calling its methods or stepping Host with Frame or
 * Run. It then checks the resulting GameObject, sprite, transform or animator state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so Host.Reset runs before each one and no
    /// objects or elapsed time carry over.
    /// </summary>
    public ComponentTests()
    {
        Host.Reset();
    }

    [Fact]
    public void ObjectiveMarkersFollowTheObjectiveAndTakeTheirOwnAfterSixSeconds()
    {
        GameObject panel = new GameObject("Objective");
        // The panel stays inactive while s_o and both marker objects are assigned, so everything
        // is in place when it is switched on below.
        panel.SetActive(false);
        SingleObjective own = panel.AddComponent<SingleObjective>();
        SingleObjective objective = new GameObject("Given").AddComponent<SingleObjective>();
        ObjectiveStatesUI markers = panel.AddComponent<ObjectiveStatesUI>();
        markers.s_o = objective;
        markers.rewardavailable = new GameObject("RewardAvailable");
        markers.finishedObjective = new GameObject("Finished");

        panel.SetActive(true);
        Assert.False(markers.rewardavailable.activeSelf || markers.finishedObjective.activeSelf);
        // Status alone shows the reward marker, and ClaimedReward then swaps it for the finished
        // marker; each change is picked up only by an explicit CheckObjective call.
        objective.Status = true;
        markers.CheckObjective();
        Assert.True(markers.rewardavailable.activeSelf && !markers.finishedObjective.activeSelf);
        objective.ClaimedReward = true;
        markers.CheckObjective();
        Assert.True(!markers.rewardavailable.activeSelf && markers.finishedObjective.activeSelf);

        // The two runs bracket six seconds: at 5.9 s s_o still holds the given objective, and at
        // 6.1 s it holds the panel's own SingleObjective.
        Host.Run(5.9f);
        Assert.Same(objective, markers.s_o);
        Host.Run(0.2f);
        Assert.Same(own, markers.s_o);
    }

    [Fact]
    public void LabelFollowsItsTargetOnScreen()
    {
        Camera camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        Transform target = new GameObject("Target").transform;
        target.position = new Vector3(0, 0, 10);
        RepositionText label = new GameObject("Label", typeof(RectTransform)).AddComponent<RepositionText>();
        label.target = target;

        Host.Frame();
        // A target straight ahead at depth 10 projects to the screen centre, and the label takes
        // that screen point including its z of 10.
        Assert.Equal(new Vector3(Screen.width / 2, Screen.height / 2, 10), label.transform.position);
        target.position = new Vector3(2, 1, 10);
        Host.Frame();
        Assert.Equal(camera.WorldToScreenPoint(target.position), label.transform.position);
    }

    [Fact]
    public void RotationGivenDuringAFrameIsUndone()
    {
        Transform fixedObject = new GameObject("Fixed").transform;
        fixedObject.rotation = Quaternion.Euler(0, 45, 0);
        fixedObject.gameObject.AddComponent<RotationFix>();

        // The 90 degree turn made after the component is added is gone after one frame, leaving
        // the 45 degrees set before it was added.
        fixedObject.Rotate(new Vector3(0, 90, 0));
        Host.Frame();
        Assert.Equal(Quaternion.Euler(0, 45, 0), fixedObject.rotation);
    }

    [Fact]
    public void SpritesSwapAndTheSecondSpriteIsUsedOnce()
    {
        GameObject button = new GameObject("Button");
        Image image = button.AddComponent<Image>();
        SwapSprites swap = button.AddComponent<SwapSprites>();
        swap.DefaultSprite = new Sprite();
        swap.SecondSprite = new Sprite();
        Host.Frame();

        swap.SwapSprite();
        Assert.Same(swap.SecondSprite, image.overrideSprite);
        swap.SwapSprite();
        Assert.Same(swap.DefaultSprite, image.overrideSprite);
        swap.UseSecondSprite();
        Assert.Same(swap.SecondSprite, image.overrideSprite);
        // After one UseSecondSprite has applied, a later call leaves a cleared overrideSprite
        // null.
        image.overrideSprite = null;
        swap.UseSecondSprite();
        Assert.Null(image.overrideSprite);

        // Without an Image the flag still flips, so UseSecondSprite then has nothing to do.
        SwapSprites bare = new GameObject("Bare").AddComponent<SwapSprites>();
        // Nothing is asserted here; both calls need only complete on an object without an Image.
        Host.Frame();
        bare.SwapSprite();
        bare.UseSecondSprite();
    }

    [Fact]
    public void HorseEatsFromStart()
    {
        GameObject horse = new GameObject("Horse");
        Animator animator = horse.AddComponent<Animator>();
        new GameObject("Stable").AddComponent<StableHorse>().Horse = horse;

        Host.Frame();
        // A single frame is enough for Eat_b to be set on the horse's Animator.
        Assert.True(animator.GetBool("Eat_b"));
    }

    [Fact]
    public void TreeFallsOnlyToABuilding()
    {
        GameObject tree = new GameObject("Tree");
        tree.AddComponent<TreeDestruction>();
        Collider citizen = new GameObject("Citizen") { tag = "Citizen" }.AddComponent<Collider>();
        Collider building = new GameObject("Building") { tag = "Building" }.AddComponent<Collider>();

        // SendMessage calls the trigger handler directly: a Citizen-tagged collider leaves the
        // tree active, and a Building-tagged one deactivates it.
        tree.SendMessage("OnTriggerEnter", citizen);
        Assert.True(tree.activeSelf);
        tree.SendMessage("OnTriggerEnter", building);
        Assert.False(tree.activeSelf);
    }
}
