/*
 * money is static, so NNInteraction and Shooting change one shared total, and this Text redraws it
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyCount : MonoBehaviour
{
    private Text text;
    public static int money;
    private void Start()
    {
        text = GetComponent<Text>();
    }
    private void Update()
    {
        text.text = money.ToString();
    }
}
