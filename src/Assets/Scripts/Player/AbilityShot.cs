using UnityEngine;

public class AbilityShot : Projectile
{
    // Start is called before the first frame update
    void Start()
    {
        // Flies at the mouse and ends like the sword's shot
        SetRotation();
        Invoke("DestroyProjectile", PlayerStats.lifetime);
    }
}
