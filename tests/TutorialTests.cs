/*
 * Drives the seven-step tutorial with simulated touches, pointer hover and direct changes to game
 * state. After each action it checks which step scene.Showing reports and which hints and buttons
 * are active. Swipe and Hover each wait 1.1 s afterwards, so the step change can be seen. Hints
 * reads the tutorialList of the num-th Tutorials child, counting from one, and Button reads a
 * MainButtonSection child by zero-based index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using Xunit;

public class TutorialTests
{
    Scene scene = Scene.Load();

    static void Swipe(float width)
    {
        // The drag runs along y 500 from x 200 over width pixels. The tests pass a quarter of the
        // screen width plus 100 to advance, or minus 10 to stay put.
        Scene.Fingers(TouchPhase.Began, new Vector2(200, 500));
        Scene.Fingers(TouchPhase.Moved, new Vector2(200 + width, 500));
        Scene.Fingers(TouchPhase.Ended);
        Host.Run(1.1f);
    }

    void Hover()
    {
        scene.element.OnPointerEnter(new PointerEventData());
        Host.Run(1.1f);
    }

    List<GameObject> Hints(int num)
    {
        return scene.game.uIC.Tutorials.transform.GetChild(num - 1).GetComponent<TutorialInput>().tutorialList;
    }

    bool Button(int index)
    {
        return scene.game.uIC.MainButtonSection.transform.GetChild(index).gameObject.activeSelf;
    }

    [Fact]
    public void TutorialPlaysItsSevenStepsInTurn()
    {
        GameController game = scene.game;
        UIController ui = game.uIC;
        CitizenStats citizen = game.citizControl.SelectedCitizen;
        Assert.True(ui.TutorialActive);
        Assert.False(ui.ResourcesSection.activeSelf || ui.MainButtonSection.activeSelf || ui.MiniMapIconsBackground.activeSelf);

        Swipe(Screen.width / 4 + 100);
        Assert.Equal(2, scene.Showing());
        Hover();
        Assert.Equal(3, scene.Showing());
        // Two fingers start 400 px apart and close to 100 px apart, a pinch that ends step three.
        Scene.Fingers(TouchPhase.Began, new Vector2(500, 500), new Vector2(900, 500));
        Scene.Fingers(TouchPhase.Moved, new Vector2(650, 500), new Vector2(750, 500));
        Host.Run(1.1f);
        Assert.Equal(4, scene.Showing());

        Assert.True(ui.ResourcesSection.activeSelf && ui.MainButtonSection.activeSelf);
        // Once step four opens, only buttons 1, 3, 4 and 5 are shown.
        Assert.Equal(new[] { false, true, false, true, true, true, false }, new[] { Button(0), Button(1), Button(2), Button(3), Button(4), Button(5), Button(6) });
        List<GameObject> hints = Hints(4);
        // Adding a building record moves the hint from the first to the second. Claiming the first
        // objective's reward moves it to the third, and a further building ends step four.
        game.buildingControl.BStatsList.Add(new SQL.Tablas.Playerbuildings());
        Host.Run(0.6f);
        Assert.True(hints[1].activeSelf && !hints[0].activeSelf);
        game.Requirements.objectives[0].ClaimedReward = true;
        Host.Run(1.1f);
        Assert.True(hints[2].activeSelf && !hints[1].activeSelf);
        game.buildingControl.BStatsList.Add(new SQL.Tablas.Playerbuildings());
        Host.Run(1.6f);
        Assert.Equal(5, scene.Showing());

        hints = Hints(5);
        Host.Run(1);
        Assert.False(hints[1].activeSelf);
        hints[3].SetActive(true);
        Host.Run(0.4f);
        Assert.True(hints[1].activeSelf && hints[2].activeSelf);
        NavMeshAgent agent = citizen.GetComponent<NavMeshAgent>();
        // Sending the selected citizen somewhere hides hints 1 and 4 at first, hint 4 appears
        // after further waiting, and setting Working ends step five.
        agent.SetDestination(new Vector3(3, 0, 0));
        Host.Run(0.6f);
        Assert.False(hints[1].activeSelf || hints[4].activeSelf);
        Host.Run(1.5f);
        Assert.True(hints[4].activeSelf);
        citizen.Working = true;
        Host.Run(1.6f);
        Assert.Equal(6, scene.Showing());

        hints = Hints(6);
        Assert.True(hints[0].activeSelf && hints[2].activeSelf && hints[3].activeSelf);
        hints[1].SetActive(true);
        Host.Run(0.4f);
        Assert.True(hints[8].activeSelf && !hints[2].activeSelf);
        hints[9].SetActive(true);
        Host.Run(0.9f);
        Assert.True(hints[4].activeSelf && hints[5].activeSelf && !hints[8].activeSelf);
        // Setting combatAttitude puts the kingdom under attack. The loop then hits every enemy
        // until its HP reaches zero. Step seven appears between 5.9 and 7.1 seconds later.
        citizen.combatAttitude = true;
        Host.Run(0.7f);
        Assert.True(game.enemyControl.kingdomUnderAttack);
        foreach (CitizenStats enemy in game.enemyControl.enemies)
            while (enemy.HP > 0)
                citizen.AttackToEnemy(enemy);
        Host.Run(5.9f);
        Assert.Equal(6, scene.Showing());
        Host.Run(1.2f);
        Assert.Equal(7, scene.Showing());

        Assert.True(Hints(7)[0].activeSelf && Hints(7)[1].activeSelf);
        // Ending at step seven hides Tutorials and shows buttons 0, 1, 2 and 6.
        ui.TutorialEnd(7);
        Host.Run(1.1f);
        Assert.Equal(0, scene.Showing());
        Assert.False(ui.Tutorials.activeSelf);
        Assert.True(Button(0) && Button(1) && Button(2) && Button(6));
    }

    [Fact]
    public void NarrowSwipeAndEarlyHoverLeaveStepOneShowing()
    {
        // A swipe 10 px short of a quarter screen is not counted, so step two never opens and the
        // hover changes nothing.
        Swipe(Screen.width / 4 - 10);
        Hover();
        Assert.Equal(1, scene.Showing());
    }

    [Fact]
    public void StepTwoEndsOnATwoFingerTurnPastThirtyDegrees()
    {
        Swipe(Screen.width / 4 + 100);
        // The first two-finger move leaves step two showing, and only the further move that
        // follows ends it.
        Scene.Fingers(TouchPhase.Began, new Vector2(500, 500), new Vector2(600, 500));
        Scene.Fingers(TouchPhase.Moved, new Vector2(600, 500), new Vector2(700, 500));
        Host.Run(3.1f);
        Assert.Equal(2, scene.Showing());
        Scene.Fingers(TouchPhase.Moved, new Vector2(900, 500), new Vector2(1000, 500));
        Host.Run(3.1f);
        Assert.Equal(3, scene.Showing());
    }

    [Fact]
    public void StepThreeCountsAZoomOnlyAfterAllFingersWereLifted()
    {
        Swipe(Screen.width / 4 + 100);
        // Fingers put down before the hover stay down into step three. The pinch that follows is
        // ignored until all fingers are lifted and put down again.
        Scene.Fingers(TouchPhase.Began, new Vector2(500, 500), new Vector2(900, 500));
        Hover();
        Assert.Equal(3, scene.Showing());
        Scene.Fingers(TouchPhase.Moved, new Vector2(650, 500), new Vector2(750, 500));
        Host.Run(1.1f);
        Assert.Equal(3, scene.Showing());

        Scene.Fingers(TouchPhase.Ended);
        Scene.Fingers(TouchPhase.Began, new Vector2(500, 500), new Vector2(900, 500));
        Scene.Fingers(TouchPhase.Moved, new Vector2(400, 500), new Vector2(1000, 500));
        Host.Run(1.1f);
        Assert.Equal(4, scene.Showing());
    }
}
