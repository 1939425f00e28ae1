/*
 * Drives a decorating scene in stages. Start hides every panel and the cream sprite, then
 * CreamTime and CreamLayer open the cream step. Painting colliders, counted in RayCastCount, ends
 * that step through CreamUiActive and CreamDone. CreamDone opens the lipstick, shades and mirror
 * pickers, and each of their handlers sets one of three flags. Once all three flags are set,
 * Update shows the next button. The shared GameManager.Instance.CountRay is reset to 0 in Start,
 * so the cream count starts over each time the scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class DecoScene : MonoBehaviour
{
    /// <summary>
    /// One flag per finished pick: item1 for lipstick, item2 for shades and item3 for mirror.
    /// Update needs all three.
    /// </summary>
    bool item1;
    bool item2;
    bool item3;

    [SerializeField]
    private GameObject Cream, CreamHand, CreamUi, Canvas, ColliderContainer, LipsticUi, Lipstic, Shadesui, Mirrorui, UIOther,NextButton,FinalButtons;
    public void setFalse()
    {
        CreamHand.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {


        item1 = false;
        item2 = false;
        item3 = false;

       NextButton.SetActive(false);

        // A zero-duration fade sets CakeCream's alpha to 0, which hides the cream until
        // RaycastCheck fades it back to 1 when painting starts.
        GameObject.Find("CakeCream").GetComponent<tk2dSprite>().DOFade(0f, 0);
        UIOther.SetActive(false);
        Shadesui.SetActive(false);
        Mirrorui.SetActive(false);
        FinalButtons.SetActive(false);
        LipsticUi.SetActive(false);
        Lipstic.SetActive(false);
        ColliderContainer.SetActive(false);
        Canvas.SetActive(false);
        Cream.SetActive(false);
        CreamUi.SetActive(false);

        DOTween.Init();
        // RayCastCount's threshold of 12 is counted from this zero on every visit to the scene.
        GameManager.Instance.CountRay = 0;
        AdsHandler.Instance.ShowUnityAd();
        AdsHandler.Instance.HideBanner();
    }

    // Update is called once per frame
    void Update()
    {
        // Clearing the flags right after showing the button stops this block from running every
        // frame. All three flags must be set again to re-enter it.
        if (item1&&item2&&item3)
        {
            NextButton.SetActive(true);
            item1 = false;
            item2 = false;
            item3 = false;
        }
    }
    public void CreamTime()
    {
        Canvas.SetActive(true);
        CreamUi.SetActive(true);
        // StartCoroutine with a string finds the method by name, so renaming ParticelsPlay breaks
        // these calls without a compile error.
        StartCoroutine("ParticelsPlay");
    }
    public void CreamLayer(int layer)
    {
        CreamHand.SetActive(true);
        Cream.SetActive(true);
        // layer picks the sprite "box" plus layer, so layer 2 gives "box2". That name must exist
        // in the sprite's collection.
        Cream.GetComponent<tk2dSprite>().SetSprite("box" + layer);
        ColliderContainer.SetActive(true);

    }

    /// <summary>
    /// Three bursts of 200 particles from Particls1, Particls2 and Particls3 at 0, 0.5 and 1
    /// second, each with the blast sound.
    /// </summary>
    IEnumerator ParticelsPlay()
    {

        for (int i = 1; i <= 3; i++)
        {
            GameObject.Find("Particls" + i).GetComponent<ParticleEmitter>().Emit(200);
            GameObject.Find("MagicBlast").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.5f);
        }
    }
    /// <summary>
    /// RayCastCount calls this on every counted hit. It only hides the cream picker.
    /// </summary>
    public void CreamUiActive()
    {
        CreamUi.SetActive(false);
    }
    /// <summary>
    /// RayCastCount calls this once CountRay reaches 12, after it has destroyed the painting
    /// objects.
    /// </summary>
    public void CreamDone()
    {
        LipsticUi.SetActive(true);
        UIOther.SetActive(true);
        Debug.Log("Cream Done");
        StartCoroutine("ParticelsPlay");
    }
    public void LipstickLayer(int layer)
    {
        Lipstic.SetActive(true);
        Lipstic.GetComponent<tk2dSprite>().SetSprite("cosm" + layer);
        // Sets alpha to 1 at once, so the chosen sprite shows even if it had been faded out.
        Lipstic.GetComponent<tk2dSprite>().DOFade(1, 0f);
        GameObject.Find("Particles (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("magic-spell-chime").GetComponent<AudioSource>().Play();
        item1 = true;

    }
        public void Shades(int layer)
    {
        GameObject.Find("Shades").GetComponent<tk2dSprite>().SetSprite("shades" + layer);
        GameObject.Find("Shades").GetComponent<tk2dSprite>().DOFade(1, 0f);
        GameObject.Find("Particles (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("magic-spell-chime").GetComponent<AudioSource>().Play();
        item2 = true;
    }
    public void MirrorsTime(int layer)
    {
        GameObject.Find("Mirror").GetComponent<tk2dSprite>().SetSprite("mirror" + layer);
        GameObject.Find("Mirror").GetComponent<tk2dSprite>().DOFade(1, 0f);
        GameObject.Find("Particles (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("magic-spell-chime").GetComponent<AudioSource>().Play();
        item3 = true;
    }
    public void LipstickOn()
    {
        Shadesui.SetActive(false);
        Mirrorui.SetActive(false);
        LipsticUi.SetActive(true);
        GameObject.Find("nextss (1)").GetComponent<AudioSource>().Play();
    }
    public void ShadesOn()
    {
        Shadesui.SetActive(true);
        Mirrorui.SetActive(false);
        LipsticUi.SetActive(false);
        GameObject.Find("nextss (1)").GetComponent<AudioSource>().Play();
    }

    public void MirrorOn()
    {

        Shadesui.SetActive(false);
        Mirrorui.SetActive(true);
        LipsticUi.SetActive(false);
        GameObject.Find("nextss (1)").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Destroys the object found by the name "Canvas", which removes the picker UI, then adds
    /// EatScript1 to bg before showing the final buttons.
    /// </summary>
    void Next()
    {
        NextButton.SetActive(false);
        Destroy(GameObject.Find("Canvas"));
        GameObject.Find("bg").AddComponent<EatScript1>();

        FinalButtons.SetActive(true);
        StartCoroutine("ParticelsPlay");
    }
    void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

}
