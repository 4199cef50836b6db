using UnityEngine;

public class CitizenStats : MonoBehaviour
{
    public bool isEnemy;
    public bool Working;
    public bool combatAttitude;
    // Starts at 10, as the Playercitizens row.
    public int HP = 10;
    // HP that a hit takes off.
    public int Attack = 1;
    // What this citizen attacks; its arrows carry the same target.
    public GameObject target;

    /// <summary>
    /// The enemy is defeated, and goes inactive, once its HP reaches 0.
    /// </summary>
    public void AttackToEnemy(CitizenStats enemy)
    {
        enemy.HP -= Attack;
        if (enemy.HP <= 0)
        {
            enemy.gameObject.SetActive(false);
        }
    }

    // The shot reached this citizen's own target.
    public void AttackResult()
    {
        AttackToEnemy(target.GetComponent<CitizenStats>());
    }
}
