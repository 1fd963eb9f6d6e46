/*
 * Spins its object one degree about z each frame and destroys it when an object tagged
 * main-character enters its trigger.
 */
using UnityEngine;

public class startRotation : MonoBehaviour
{
    private void LateUpdate() {
        gameObject.transform.Rotate(0, 0, 1);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "main-character")
        {
            destroy();
        }

    }
    public void destroy() {
        Destroy(gameObject);
    }
}
