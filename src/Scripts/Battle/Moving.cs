/*
 * Moves the player's Rigidbody2D each frame from raw axis input, at the shared calculated speed.
 */
using UnityEngine;

public class Moving : MonoBehaviour
{
    float moveSpeed = MAIN_VAR.CalcSpeed;

    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        moveSpeed = MAIN_VAR.CalcSpeed;

        Vector2 movement = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));

        // Normalizing makes diagonal speed equal to straight speed.
        rb.velocity = new Vector2(moveSpeed * movement.normalized.x, moveSpeed * movement.normalized.y);

    }
}
