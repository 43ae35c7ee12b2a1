/*
 * Gives an enemy health and contact damage. Touching an object tagged Player that has a
 * PlayerInteraction hurts it by damage. Each hit the enemy receives lowers its health; at zero or
 * below, schet is added to the shared money and the enemy is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NNInteraction : MonoBehaviour
{
    [SerializeField] private float health = 1f;

    public float damage;


    public int schet;

    public int Schet
    {
        get { return schet; }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerInteraction player = other.GetComponent<PlayerInteraction>();
            if (player != null)
            {
                player.TakeDamage(damage);
            }
        }
    }

    public void TakeDamage(float amount)
    {
        health -= amount;
        if (health <= 0)
        {
            MoneyCount.money += schet;
            Die();
        }
    }

    
    private void Die()
    {
        Destroy(gameObject);
    }
    }
