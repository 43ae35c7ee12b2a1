/*
 * Moves the player at a fixed speed from raw horizontal input and eases to a stop when there is no
 * input. Space jumps only when vertical speed is near zero. isLeft keeps the last facing, which
 * shoot reads to aim bullets.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float speed;
    public float stoppingSpeed = 0.1f;
    public float jumpForce;
    public Rigidbody2D rb;
    public bool isLeft;

    public Animator anim;


    void Update()
    {

        float horizontalMove = Input.GetAxisRaw("Horizontal");

        
        if (horizontalMove > 0)
        {
            rb.velocity = new Vector2(speed, rb.velocity.y);
            transform.localScale = new Vector3(3,3);
            isLeft = false;
        
        }else if(horizontalMove < 0)
        {
            rb.velocity = new Vector2(-speed, rb.velocity.y);
            transform.localScale = new Vector3(-3, 3);

            isLeft = true;

        }else
        {

            // With the default 0.1, each frame keeps 90% of the x speed: 5 becomes 4.5, then 4.05,
            // so stopping time depends on frame rate.
            rb.velocity = new Vector2(Mathf.Lerp(rb.velocity.x, 0f, stoppingSpeed), rb.velocity.y);
        }
        if (Input.GetKeyDown(KeyCode.Space) && Mathf.Abs(rb.velocity.y) < 0.05f) 
        {
            rb.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
        }
    }


    void OnCollisionEnter2D(Collision2D other)
    {
        // Vertical speed is cleared only when the first contact normal equals straight up, so a
        // landing on a flat top sheds bounce but a sloped one does not.
        if (other.contacts[0].normal == Vector2.up)
        {
            rb.velocity = new Vector2(rb.velocity.x, 0f);
            
        }
    }
   
}
