/*
 * Component holding one reward's id, name and amount. Name and amount are public fields, while id
 * is reachable only through its property.
 */
using UnityEngine;
public class SingleReward : MonoBehaviour
{
    private int id;
    public string name;
    public int amount;

    public int Id { get => id; set => id = value; }
    public string Name { get => name; set => name = value; }
    public int Amount { get => amount; set => amount = value; }

}
