using UnityEngine;

public class Inventory : MonoBehaviour
{
    void Awake()
    {
        // Lets the player toggle the inventory
        PlayerStats.inventory = this;
    }
}
