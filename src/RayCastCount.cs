using UnityEngine;

/// <summary>
/// Counts cream strokes over the "Bee" tagged colliders and finishes the cream step on the
/// thirteenth.
/// </summary>
public class RayCastCount : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	/// <summary>
	/// Runs in FixedUpdate, so the check can run several times or not at all per rendered frame.
	/// </summary>
	void FixedUpdate ()
    {
    
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100))
            {

                if (hit.collider.tag== "Bee")
                {
                    GameObject.Find("DecoScene").GetComponent<DecoScene>().CreamUiActive();
                    // The collider is removed at once, since Destroy waits for the end of the
                    // frame and further physics steps this frame would count the same stroke again.
                    DestroyImmediate(hit.transform.gameObject.GetComponent<BoxCollider>());
                    // Zero scale hides the hint hand without deactivating it.
                    GameObject.Find("hand").transform.localScale = new Vector3(0, 0, 0);
                    Debug.Log(GameManager.Instance.CountRay + "ray");
                    // Checked before the increment, so with CountRay reset to 0 the thirteenth hit
                    // (counter 12) ends the step; fewer than 13 tagged colliders never finish it.
                    if (GameManager.Instance.CountRay == 12)
                    {
                        Destroy(GameObject.Find("ColliderContainer"));
                        Destroy(GameObject.Find("Cutt"));
                        Destroy(GameObject.Find("CakeCream").GetComponent<RaycastCheck>());
                        Destroy(GameObject.Find("TargetRaycstParent"));
                        GameObject.Find("DecoScene").GetComponent<DecoScene>().CreamDone();

                    }
                    GameManager.Instance.CountRay = GameManager.Instance.CountRay + 1;

                    Destroy(hit.transform.gameObject);


                }

            }

        }
    }
}
