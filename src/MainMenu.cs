/*
 * Plays the menu chime, starts the background music unless it is already playing, requests an ad,
 * and loads scene index 1 from Next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour
{

    [SerializeField]
    private AudioSource BGMusic, ChimeSound;
    // Use this for initialization
    void Start()
    {
        DOTween.Init();
        ChimeSound.Play();
        // The guard keeps a track that is already playing from restarting.
        if (BGMusic.isPlaying == false)
            BGMusic.Play();
        AdsHandler.Instance.ShowChartbost();
    }

    public void Next()
    {

        SceneManager.LoadScene(1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
