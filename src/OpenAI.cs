/*
 * Chases the Player found in Start. While closer than agroDistance, it moves sideways toward the
 * player, keeps its vertical speed and faces it by the sign of its scale. Out of range, it zeroes
 * its velocity on both axes. It follows the same logic as BossOperAI, at a scale of 2.
 */
using UnityEngine;

public class OpenAI : MonoBehaviour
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
        // When the x positions are equal, neither branch runs and the last velocity carries on.
        if (player.position.x < transform.position.x)
        {
            physic.velocity = new Vector2(-speed, physic.velocity.y);
            transform.localScale = new Vector2(-2, 2);
        }
        else if (player.position.x > transform.position.x)
        {
            physic.velocity = new Vector2(speed, physic.velocity.y);
            transform.localScale = new Vector2(2, 2);
        }
    }
    void StopHunting()
    {
        physic.velocity = Vector2.zero;
    }
}
