using UnityEngine;
using Xunit;

// The stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CombatTests
{
    CitizenStats owner, enemy, otherEnemy;
    Arrow arrow;

    public CombatTests()
    {
        // xUnit builds a new instance for each test, so Reset here gives each test a fresh world
        // at time 0.
        Host.Reset();
        owner = Citizen(false);
        enemy = Citizen(true);
        otherEnemy = Citizen(true);
        owner.target = enemy.gameObject;
        arrow = new GameObject("Arrow").AddComponent<Arrow>();
        arrow.Owner = owner;
        arrow.target = enemy.gameObject;
    }

    static CitizenStats Citizen(bool isEnemy)
    {
        GameObject citizen = new GameObject("Citizen") { tag = "Citizen" };
        citizen.AddComponent<Collider>();
        CitizenStats stats = citizen.AddComponent<CitizenStats>();
        stats.isEnemy = isEnemy;
        return stats;
    }

    void Enter(GameObject other)
    {
        // Calls the arrow's OnTriggerEnter through SendMessage with the other object's Collider;
        // no physics runs.
        arrow.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
    }

    [Fact]
    public void ArrowEnteringItsTargetHitsItThroughTheOwner()
    {
        Enter(enemy.gameObject);

        // HP 10 less the owner's Attack of 1.
        Assert.Equal(9, enemy.HP);
        Assert.False(arrow.gameObject.activeSelf);
    }

    [Fact]
    public void ArrowHitsAnotherEnemyPassesCitizensAndStopsAtFloorAndBuildings()
    {
        Enter(otherEnemy.gameObject);
        Assert.Equal(9, otherEnemy.HP);
        Assert.Equal(10, enemy.HP);
        Assert.False(arrow.gameObject.activeSelf);

        arrow.gameObject.SetActive(true);
        Enter(owner.gameObject);
        Assert.True(arrow.gameObject.activeSelf);

        foreach (string tag in new[] { "Floor", "Building" })
        {
            arrow.gameObject.SetActive(true);
            GameObject obstacle = new GameObject(tag) { tag = tag };
            obstacle.AddComponent<Collider>();
            Enter(obstacle);
            Assert.False(arrow.gameObject.activeSelf);
        }
        Assert.Equal(10, enemy.HP);
        Assert.Equal(9, otherEnemy.HP);
        Assert.Equal(10, owner.HP);
    }

    [Fact]
    public void ArrowDisablesItselfTwoSecondsAfterEachEnable()
    {
        // The test expects the 2 s count to restart on enable: 1.5 s after re-enabling the arrow
        // is still active, at 2.1 s it is not, though 3.6 s have passed since it first started.
        Host.Run(1.5f);
        arrow.gameObject.SetActive(false);
        arrow.gameObject.SetActive(true);
        Host.Run(1.5f);
        Assert.True(arrow.gameObject.activeSelf);

        Host.Run(0.6f);
        Assert.False(arrow.gameObject.activeSelf);
    }

    [Fact]
    public void EnemyWaveIsOverOnlyWhenEveryEnemyIsDefeated()
    {
        EnemyControl control = new GameObject("EnemyControl").AddComponent<EnemyControl>();
        enemy.gameObject.SetActive(false);
        otherEnemy.gameObject.SetActive(false);
        control.enemies.AddRange(new[] { enemy, otherEnemy });

        control.LoadEnemyWave();
        Assert.True(enemy.gameObject.activeSelf && otherEnemy.gameObject.activeSelf);
        Assert.True(control.kingdomUnderAttack);

        // Attack 1 against HP 10: nine hits leave 1 HP and the enemy active; the tenth brings it
        // to 0 and deactivates it.
        for (int hit = 1; hit < 10; hit++)
            owner.AttackToEnemy(enemy);
        Assert.True(enemy.gameObject.activeSelf);
        owner.AttackToEnemy(enemy);
        Assert.False(enemy.gameObject.activeSelf);
        // EnemyControl checks only in Update, so a frame must run before kingdomUnderAttack can
        // change; with otherEnemy still active it stays true.
        Host.Frame();
        Assert.True(control.kingdomUnderAttack);

        while (otherEnemy.HP > 0)
            owner.AttackToEnemy(otherEnemy);
        Host.Frame();
        Assert.False(control.kingdomUnderAttack);
    }
}
