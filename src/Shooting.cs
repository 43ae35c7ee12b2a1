/*
 * Fires ammo prefabs from startPos while the left mouse button is held, waiting fireDelay seconds
 * between shots. Shop buttons swap weapons. A purchase takes money from the shared
 * MoneyCount.money and sets both the delay and the player sprite. The delay value then picks the
 * firing mode, and fireTimer counts down in Update to clear isFireDelay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shooting : MonoBehaviour
{

    public GameObject ammo;
    public Transform startPos;
    public bool isFiring;
    public bool isFireDelay;
    private float fireDelay = 0.5f;
    private float fireTimer;

    
    public Sprite sprite1; 
    public Sprite sprite2;
    public Sprite sprite3;
    private SpriteRenderer playerSpriteRenderer;

    [SerializeField] public Button ShotGun;
    public Button AK47;
    public Button USP;


    void Start()
    {
        
        ShotGun.onClick.AddListener(OnShotGunClick);
        AK47.onClick.AddListener(OnAK47Click);
        USP.onClick.AddListener(USPClick);


        playerSpriteRenderer = GetComponent<SpriteRenderer>();
    }

    void OnShotGunClick()
    {
        if (MoneyCount.money >= 5000)
        {
            MoneyCount.money -= 5000;
            fireDelay = 1.2f;
            // Zeroing the timer lets the new weapon fire after at most one frame of countdown,
            // since Update clears isFireDelay once fireTimer is at or below zero.
            fireTimer = 0;
            playerSpriteRenderer.sprite = sprite1;
        }
    }
    void USPClick()
    {
        fireDelay = 0.5f;
        fireTimer = 0f;
        playerSpriteRenderer.sprite = sprite3;
    }

    void OnAK47Click()
    {
        if(MoneyCount.money >= 10000)
        {
            MoneyCount.money -= 10000;
            fireDelay = 0.25f;
            fireTimer = 0;
            playerSpriteRenderer.sprite = sprite2;
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            isFiring = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            isFiring = false;
        }
        // No shot while a menu has time frozen, so a click on a shop button does not fire.
        if (isFiring && !isFireDelay && Time.timeScale > 0f)
        {
            // The shotgun burst is chosen only when the delay equals exactly the 1.2 that
            // OnShotGunClick sets. Changing that value in one place but not the other turns the
            // shotgun into single shots.
            if (fireDelay == 1.2f)
            {
                FireShotgun(fireDelay, fireTimer);
            }
            else
            {
                Fire(fireDelay, fireTimer);
            }
        }

        if (isFireDelay)
        {
            fireTimer -= Time.deltaTime;
            if (fireTimer <= 0)
            {
                isFireDelay = false;
            }
        }
    }

    void Fire(float delay, float timer)
    {
        Instantiate(ammo, startPos.position, Quaternion.identity);
        isFireDelay = true;
        fireTimer = delay;
    }
    
    void FireShotgun(float delay, float timer)
    {
        float spreadAngle = 1f; 
        for (int i = 0; i < 3; i++) 
        {
            // Each of the 3 bullets is shifted up to 1 unit on x and y rather than rotated, so
            // shoot still pushes them all sideways.
            Vector3 spread = new Vector3(Random.Range(-spreadAngle, spreadAngle), Random.Range(-spreadAngle, spreadAngle), 0);
            Instantiate(ammo, startPos.position + spread, Quaternion.identity);
        }
        isFireDelay = true;
        fireTimer = delay;
    }
}
