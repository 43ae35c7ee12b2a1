/*
 * Chases the Player found in Start: each frame it compares the straight-line distance with
 * agroDistance, then either drives its Rigidbody2D sideways toward the player or stops it. Start
 * must run before Update, because it fills both physic and player.
 */
using UnityEngine;

public class BossOperAI : MonoBehaviour
{
    private Rigidbody2D physic;
    public Transform player;

    public float speed;
    public float agroDistance;
    public float damage;
    // Start is called before the first frame update
    void Start()
    {
        physic = GetComponent<Rigidbody2D>();
        player = FindObjectOfType<Player>().transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector2.Distance(transform.position, player.position) < agroDistance)
        {
            StartHunting();
        }
        else
        {
            StopHunting();
        }
    }
    void StartHunting()
    {
        // Only x is compared, so vertical speed carries on during the chase. When the two x values
        // are equal, neither branch runs and the last velocity stays.
        if (player.position.x < transform.position.x)
        {
            physic.velocity = new Vector2(-speed, physic.velocity.y);
            transform.localScale = new Vector2(-4, 4);
        }
        else if (player.position.x > transform.position.x)
        {
            physic.velocity = new Vector2(speed, physic.velocity.y);
            transform.localScale = new Vector2(4, 4);
        }
    }
    void StopHunting()
    {
        // This zeroes both axes, unlike StartHunting, which keeps the y velocity.
        physic.velocity = Vector2.zero;
    }
}
