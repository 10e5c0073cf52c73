using UnityEngine;

/// <summary>
/// A wire-puzzle cord that the player drags with the mouse. Touching a port plugs it in, and it is
/// correct when the port's colour is its own. global reads a false correct as a loss at once.
/// </summary>
public class MoveCord : MonoBehaviour
{
    public string color;
    public bool plugged = false;
    public bool correct = true;

    // Follows the pointer in the puzzle's plane.
    void OnMouseDrag()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(point.x, point.y, transform.position.z);
    }

    void OnTriggerEnter(Collider other)
    {
        Colorthing port = other.GetComponent<Colorthing>();
        if (port != null)
        {
            plugged = true;
            correct = port.color == color;
        }
    }
}
