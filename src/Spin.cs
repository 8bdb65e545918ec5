/*
 * Rotates the object every frame around the back axis at AngularVelocity degrees per second.
 */
using UnityEngine;

public class Spin : MonoBehaviour
{
    public float AngularVelocity;

    private void Update()
    {
        transform.Rotate(Vector3.back, AngularVelocity * Time.deltaTime);
    }
}
