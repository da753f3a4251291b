/*
 * Handles the player's attacks each frame. It turns the weapon toward the mouse and fires pooled
 * projectiles while the left button is held and the fire cooldown has passed. It also runs two
 * timed skills: a deflect shield on Left Shift and, once PlayerStats marks an ability active, an
 * ability shot on Space. Each skill shows its icon when ready and hides it on use until its
 * ten-second cooldown ends. Start must run first, since it sets PlayerStats.projectile, without
 * which no shots fire, along with the starting weapon stats.
 */
using Unity.Entities;
using UnityEngine;
using UnityEngine.UI;

public class Shooting : MonoBehaviour
{
    // Template projectile used to spawn copy from
    public GameObject mainProjectile;
    private Projectile projectile;
    public Transform shotPoint;
    private float nextFire;
    public float cooldown;
    private float deflectCooldown = 10;
    private float nextDeflect;
    private float abilityCooldown = 10;
    private float nextAbility;
    public Enemy enemy;
    public Sprite sprite;
    public GameObject deflectObject;
    public Image cooldownIcon;
    public Image abilityIcon;

    private EntityManager entityManager;
    public Entity prefab;

    // Start is called before the first frame update
    void Start()
    {
        projectile = mainProjectile.GetComponent<Projectile>();
        // The template is scaled by 8 in x and y. The call below then writes starting damage 1 to
        // 5, lifetime 5 and speed 10 into PlayerStats, with a 45 degree sprite turn.
        projectile.transform.localScale = new Vector3(8, 8, 0);
        PlayerStats.projectile = projectile;
        PlayerStats.projectile.InitialiseProjectile("Sword", 1, 5, sprite, 5f, 10f, 45f);
    }

    // Update is called once per frame
    void Update()
    {
        // Rotates the sword in the direction of the mouse
        Vector3 viewportPosition = Camera.main.WorldToViewportPoint(transform.position);
        float startingAngle = AngleBetweenTwoPoints(viewportPosition, Camera.main.ScreenToViewportPoint(Input.mousePosition));
        // Both points are viewport coordinates, and the angle is that of the vector from the mouse
        // to the player. With the mouse straight to the right, Atan2 gives 180 and the +90 offset
        // makes the rotation 270.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, startingAngle + 90));

        if (Time.time > nextFire && Input.GetMouseButton(0))
        {
            if(PlayerStats.projectile != null)
            {
                Shoot();
                // The cooldown restarts from the moment of firing; nextFire advances even when the
                // pool had no shot to give.
                nextFire = Time.time + cooldown;
            }
        }

        if(Time.time > nextDeflect)
        {
            if(!cooldownIcon.gameObject.activeSelf)
            {
                cooldownIcon.gameObject.SetActive(true);
            }
            if (Input.GetKeyDown(KeyCode.LeftShift))
            {
                // The shield, like the ability shot below, is parented under MainSceneHolder,
                // which is looked up by name on every use.
                var deflectShield = Instantiate(deflectObject, shotPoint.position, Quaternion.identity);
                deflectShield.transform.parent = GameObject.Find("MainSceneHolder").transform;
                cooldownIcon.gameObject.SetActive(false);
                nextDeflect = Time.time + deflectCooldown;
            }
        }
        
        // The ability path mirrors deflect, but it is gated by PlayerStats.abilityActive and
        // spawns the abilityShot stored in PlayerStats.
        if(PlayerStats.abilityActive && Time.time > nextAbility)
        {
            if (!abilityIcon.gameObject.activeSelf)
            {
                abilityIcon.gameObject.SetActive(true);
            }
            if (Input.GetKeyDown(KeyCode.Space))
            {
                var shot = Instantiate(PlayerStats.abilityShot, shotPoint.position, Quaternion.identity);
                shot.transform.parent = GameObject.Find("MainSceneHolder").transform;
                abilityIcon.gameObject.SetActive(false);
                nextAbility = Time.time + abilityCooldown;
            }
        }
    }

    public void Shoot()
    {

        // Generate a projectile
        var shot = ObjectPoolingManager.SharedInstance.GetPooledPlayerShot();
        // A null from the pool means no shot is fired this time.
        if (shot != null)
        {
            // Rotate it to the players mouse
            Vector3 viewportPosition = Camera.main.WorldToViewportPoint(transform.position);
            float startingAngle = AngleBetweenTwoPoints(viewportPosition, Camera.main.ScreenToViewportPoint(Input.mousePosition));

            // Spawn at shotpoint position
            shot.transform.position = shotPoint.position;

            // Rotate the projectile in the direction fired
            shot.transform.rotation = Quaternion.Euler(new Vector3(0, 0, startingAngle + 90));

            // Showing and asssigning the projectile
            shot.SetActive(true);

            // Invoke reaches the private DestroyProjectile by name and deactivates the shot after
            // PlayerStats.lifetime seconds. SetRotation then aims it from its new position.
            shot.GetComponent<Projectile>().Invoke("DestroyProjectile", PlayerStats.lifetime);
            shot.GetComponent<Projectile>().SetRotation();
        }
    }

    // Get angle between two points
    private float AngleBetweenTwoPoints(Vector3 a, Vector3 b)
    {
        // Returns degrees between −180 and 180 for the difference a minus b.
        return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
    }
}
