/*
 * Starts the spin clip and stops the outro clip at start.
 */
using UnityEngine;
[System.Serializable]
public class CoinRotate_5 : MonoBehaviour
{
    public void Start()
    {
        animation.Play("coinSpin_5");
        animation.Stop("coinOutro_5");
    }
}
