/*
 * Drags the object toward the cursor while the left button is held, and keeps z at -4 every frame.
 */
using UnityEngine;

public class FollowMouse : MonoBehaviour
{

    Vector3 mousePosition;
    /// <summary>
    /// Fraction of the remaining gap closed each frame. With 0.1, a gap of 10 units becomes 9, then
    /// 8.1.
    /// </summary>
    public float moveSpeed = 0.1f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            transform.position = Vector2.Lerp(transform.position, mousePosition, moveSpeed); 
        }
        this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, -4);
    }
}
