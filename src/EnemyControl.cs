using UnityEngine;
using System.Collections.Generic;

public class EnemyControl : MonoBehaviour
{
    public bool kingdomUnderAttack;
    // The enemies of the wave, inactive until it comes.
    public List<CitizenStats> enemies = new List<CitizenStats>();

    public void LoadEnemyWave()
    {
        foreach (CitizenStats enemy in enemies)
        {
            enemy.gameObject.SetActive(true);
        }
        kingdomUnderAttack = true;
    }

    void Update()
    {
        // The attack is over once every enemy of the wave is defeated.
        if (kingdomUnderAttack && enemies.TrueForAll(enemy => !enemy.gameObject.activeSelf))
        {
            kingdomUnderAttack = false;
        }
    }
}
