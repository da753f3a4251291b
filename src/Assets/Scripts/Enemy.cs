using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int health = 10;

    public void UpdateHealth(int damageAmount)
    {
        health -= damageAmount;

        // Dies at 0 health
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
