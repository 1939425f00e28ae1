using UnityEngine;

/// <summary>
/// Eats the cake: each new press of the pointer leaves a copy of DepthMaskEat at that point as a
/// bite and plays the eating sound. DecoScene.Next adds it to "bg".
/// </summary>
public class EatScript1 : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Instantiate(GameObject.Find("DepthMaskEat"), new Vector3(point.x, point.y, 0), Quaternion.identity);
            GameObject.Find("EatSound").GetComponent<AudioSource>().Play();
        }
    }
}
