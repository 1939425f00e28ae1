/*
 * Plays PressSound whenever PlaySound is invoked, for example from a button's click event.
 */
using UnityEngine;

public class UiSound : MonoBehaviour {

    [SerializeField]
    AudioSource PressSound;
	// Use this for initialization
	void Start () {
		
	}
	
	public void PlaySound()
    {
        PressSound.Play();
    }

	void Update () {
		
	}
}
