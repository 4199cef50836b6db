/*
 * A projectile that ends its flight on the first relevant trigger contact. Hitting its assigned
 * target calls the owner's AttackResult, while hitting any other enemy citizen calls AttackToEnemy
 * with that citizen. Touching floor or building just deactivates it. Each enable starts a
 * two-second timer that deactivates it if nothing was hit.
 */
using UnityEngine;
using System.Collections;

public class Arrow : MonoBehaviour
{
    public CitizenStats Owner;
    public GameObject target;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Citizen"))
        {
            // Citizens that are not enemies are ignored and the arrow keeps flying.
            if (col.GetComponent<CitizenStats>().isEnemy)
            {
                if (col.gameObject == target)
                {
                    Hit();
                }
                else
                    HitOtherEnemy(col.GetComponent<CitizenStats>());
            }
        }
        else if (col.gameObject.CompareTag("Floor") || col.gameObject.CompareTag("Building"))
        {
            StopCoroutine(AutoDisable());
            gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {

        // Runs on every activation, so a reused arrow gets a fresh two-second lifetime each time.
        StartCoroutine(AutoDisable());

    }
    void Hit()
    {

        Owner.AttackResult();
        StopCoroutine(AutoDisable());
        gameObject.SetActive(false);

    }
    void HitOtherEnemy(CitizenStats enemy)
    {

        Owner.AttackToEnemy(enemy);
        StopCoroutine(AutoDisable());
        gameObject.SetActive(false);

    }
    IEnumerator AutoDisable()
    {
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
    }

}
