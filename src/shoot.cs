/*
 * Runs each bullet. On spawn, it reads isLeft from the object tagged Player, pushes itself left or
 * right once and destroys itself after 3 seconds. When it enters a trigger whose name matches one
 * of the listed spawned enemies, it damages that object's NNInteraction and is destroyed.
 */
using UnityEngine;

public class shoot : MonoBehaviour
{
    public float damage;
    private Rigidbody2D phys;
    public float force = 100f;
    public Player player; 
    void Start()
    {
        phys = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        if (player.isLeft == true)
        {
            // The force is applied once, in the default Force mode, so the speed gained is force
            // times the fixed step over mass. For example, 100 × 0.02 / 1 gives 2 units per second
            // with default physics settings.
            phys.AddForce(new Vector2(-force, 0));
        } else if (player.isLeft == false)
        {
            phys.AddForce(new Vector2(force, 0));
        }
        Destroy(gameObject, 3);
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Instantiate appends "(Clone)" to a prefab's name, so only spawned copies match. A
        // renamed or new enemy prefab needs its own check here, and each matched object needs an
        // NNInteraction.
        if(other.name == "desert1(Clone)")
        {

            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }
        if (other.name == "desert2(Clone)")
        {

            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }
        if (other.name == "desert3(Clone)")
        {

            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }
        if (other.name == "desert4(Clone)")
        {

            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }

        if (other.name == "moon1(Clone)")
        {
            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }
        if (other.name == "moon2(Clone)")
        {
            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }
        if (other.name == "winter1(Clone)")
        {

            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }
        if (other.name == "winter2(Clone)")
        {

            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }
        if (other.name == "winter3(Clone)")
        {

            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }
        if (other.name == "moon3(Clone)")
        {
            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }
        if (other.name == "winter4(Clone)")
        {

            other.GetComponent<NNInteraction>().TakeDamage(damage);
            Destroy(gameObject);

        }
    }
}
