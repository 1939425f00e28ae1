using UnityEngine;

public class DontDest : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        // Keeps this object alive across scene loads; loading a scene that holds another copy
        // makes a duplicate.
        DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
