using UnityEngine;
using TMPro;

public class jumpManager : MonoBehaviour
{
    public int jumps;
    public TextMeshProUGUI jumpText;

    /// <summary>
    /// Counts each press of Jump, on which the player jumps, and shows the count.
    /// </summary>
    void Update()
    {
        if (Input.GetButtonDown("Jump"))
        {
            jumps++;
            jumpText.text = jumps.ToString();
        }
    }
}
