/*
 * Drives one pooled player shot. Shooting activates it, calls SetRotation to aim it at the mouse
 * and schedules DestroyProjectile after the lifetime. Update then moves it each frame along the
 * stored direction at the shared projectile speed, and a trigger hit on an enemy or a wall
 * deactivates it for reuse. The initialise and upgrade methods mostly change weapon stats in
 * PlayerStats rather than this instance, so they affect every shot.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    private Vector3 moveDirection;
    [HideInInspector]
    public SpriteRenderer spriteRenderer;
    private Transform spriteTransform;
    private float rotateAmount = 45;

    public void SetRotation()
    {
        // Gets direction for movement
        moveDirection = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        // Dropping z and normalising keeps movement in the 2D plane at unit length, so the speed
        // alone sets how far the shot travels per second.
        moveDirection.z = 0;
        moveDirection.Normalize();

        // Changes the direction the sprite faces
        spriteTransform = gameObject.GetComponentsInChildren<Transform>()[1];
        // Index 0 of GetComponentsInChildren is this object's own transform, so index 1 is the
        // first child, which carries the sprite. Its rotation is reset first so that repeated use
        // of a pooled shot does not add up turns.
        spriteTransform.localEulerAngles = new Vector3(0, 0, 0);
        spriteTransform.Rotate(Vector3.forward, rotateAmount, Space.Self);
    }

    // Update is called once per frame
    void Update()
    {
        // Moves the projectile forwards
        transform.position = transform.position + moveDirection * PlayerStats.projectileSpeed * Time.deltaTime;
    }

    private void DestroyProjectile()
    {
        // Deactivates instead of destroying so the pool can hand the object out again.
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.isTrigger && collision.CompareTag("Enemy"))
        {
            // Only trigger colliders tagged Enemy take damage. Unity's integer Random.Range
            // excludes the maximum, so 1 and 5 yield 1 to 4.
            collision.GetComponent<Enemy>().UpdateHealth(Random.Range(PlayerStats.minDamage, PlayerStats.maxDamage));
            DestroyProjectile();
        }

        // Destroy when hitting a wall
        if (collision.CompareTag("Wall"))
        {
            DestroyProjectile();
        }
    }

    public void InitialiseProjectile(string weaponName, int minDamage, int maxDamage, Sprite projectileSprite, float lifetime, float speed, float projectileRotateAmount)
    {
        PlayerStats.minDamage = minDamage;
        PlayerStats.maxDamage = maxDamage;
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        spriteRenderer.sprite = projectileSprite;
        PlayerStats.lifetime = lifetime;
        PlayerStats.projectileSpeed = speed;
        PlayerStats.weaponName = weaponName;
        rotateAmount = projectileRotateAmount;
    }

    public void UpdateMinDamage(int damage)
    {
        PlayerStats.minDamage += damage;
    }

    public void UpdateMaxDamage(int damage)
    {
        PlayerStats.maxDamage += damage;
    }

    public void UpdateLifetime(float lifetimeIncrease)
    {
        PlayerStats.lifetime += lifetimeIncrease;
    }

    public void UpdateSpeed(float speedIncrease)
    {
        PlayerStats.projectileSpeed += speedIncrease;
    }

    public void UpdateSprite(Sprite projectileSprite)
    {
        spriteRenderer.sprite = projectileSprite;
    }
}
