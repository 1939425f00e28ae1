/*
 * While the left button is held over any collider, stamps a copy of DepthMaskCream at the cursor
 * and makes CakeCream opaque, so the painted cream builds up. The copies are grouped under an
 * object named "TargetRaycstParent". RayCastCount destroys that object by this name, along with
 * this component, once the cream is finished.
 */
using UnityEngine;
using DG.Tweening;

public class RaycastCheck : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;

    GameObject RayCastObject;

    // Use this for initialization
    void Start()
    {
        DOTween.Init();
        RayCastObject = new GameObject();
        RayCastObject.name = "TargetRaycstParent";
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100))
            {

                offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

                // One copy is made on each frame the ray hits, always at z 0.
                GameObject creamMask = Instantiate(GameObject.Find("DepthMaskCream"), new Vector3(offset.x, offset.y, 0), Quaternion.identity);

                GameObject.Find("CakeCream").GetComponent<tk2dSprite>().DOFade(1, 0f);
                if (GameObject.Find("gelSqueez").GetComponent<AudioSource>().isPlaying == false)
                    GameObject.Find("gelSqueez").GetComponent<AudioSource>().Play();
                creamMask.transform.parent = RayCastObject.transform;

            }
        }
    }
}
