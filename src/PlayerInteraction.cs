using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerInteraction : MonoBehaviour
{
    [SerializeField] private float health = 1f;


        public Image bar;
    public float fill;

    // Start is called before the first frame update
    void Start()
    {
        fill = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        bar.fillAmount = fill;
    }

    public void TakeDamage(float damage)
    {
        health -= damage;
        // fill drops by the raw damage, so 0.25 damage removes a quarter of the bar while health
        // starts at 1.
        fill -= damage;
        if (health <= 0)
        {
            Die();
        }
    }

    private void Die()
    {
        // Scene 2 is the game-over screen.
        SceneManager.LoadScene(2);
    }

    
}
