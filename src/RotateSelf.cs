/*
 * Spins its object around its z axis every frame.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour
{
    /// <summary>
    /// Degrees per second, scaled by frame time; negative values reverse direction.
    /// </summary>
    public int speed;
    private void Update()
    {
        transform.Rotate(0, 0, speed*Time.deltaTime);
    }
}
