using UnityEngine;
using UnityEngine.UI;
public class healthbar : MonoBehaviour
{
    public Image bar;
    public float fill;

    // Start is called before the first frame update
    void Start()
    {
        // Full bar at start; fill is expected in the 0 to 1 range of Image.fillAmount.
        fill  = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        bar.fillAmount = fill;
    }
}
