using UnityEngine;

/// <summary>
/// Shows one child chosen by the saved "cookieShape", which is 1-based: value 1 shows child 0.
/// </summary>
public class SetChileTrueHere : MonoBehaviour {

    // Use this for initialization
    void Start () {

        int cookieN = PlayerPrefs.GetInt("cookieShape");
        cookieN--;
        // An unset key reads 0, giving index -1, and GetChild throws; the value must be between 1
        // and the child count.
        this.gameObject.transform.GetChild(cookieN).gameObject.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
