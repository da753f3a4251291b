using UnityEngine;

public class Movement : MonoBehaviour
{
    private Vector2 moveVelocity;
    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        PlayerStats.speed = 5f;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 moveInput = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        // Input is read every frame so key presses are not missed; FixedUpdate applies the stored
        // velocity.
        moveVelocity = moveInput * PlayerStats.speed;
    }

    private void FixedUpdate()
    {
        // Moves in fixed physics steps: at speed 5 with a 0.02 s step, each step moves 0.1 units.
        rb.MovePosition(rb.position + moveVelocity * Time.fixedDeltaTime);
    }
}
