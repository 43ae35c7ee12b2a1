/*
 * Pressing shiftKey moves the player object to shiftedPlayerLayer for layerRemovalTime seconds,
 * then back to the layer it had at Start. isShiftingLayer blocks a second shift until the
 * coroutine has restored the layer.
 */
using System.Collections;
using UnityEngine;

public class ShiftCollision : MonoBehaviour
{
    public GameObject player;
    public KeyCode shiftKey;
    public float layerRemovalTime = 3.0f; 

    public int playerLayer;
    public int shiftedPlayerLayer;

    private bool isShiftingLayer;

    /// <summary>
    /// This is captured only once in Start, so any later layer change made elsewhere is undone when
    /// a shift ends.
    /// </summary>
    private int originalPlayerLayer;

    void Start()
    {
        originalPlayerLayer = player.layer;
    }

    void Update()
    {
        if (Input.GetKeyDown(shiftKey) && !isShiftingLayer)
        {
            isShiftingLayer = true;
            StartCoroutine(ShiftPlayerLayer());
        }
    }

    IEnumerator ShiftPlayerLayer()
    {
        Debug.Log("Shifting player layer");

        player.layer = shiftedPlayerLayer;

        Debug.Log("Player layer shifted to: " + LayerMask.LayerToName(player.layer));

        // This uses scaled time, so while a menu holds timeScale at 0 the shift lasts until play
        // resumes.
        yield return new WaitForSeconds(layerRemovalTime);

        Debug.Log("Returning player layer to original");

        player.layer = originalPlayerLayer;

        isShiftingLayer = false;

        Debug.Log("Player layer restored to: " + LayerMask.LayerToName(player.layer));
    }
}
