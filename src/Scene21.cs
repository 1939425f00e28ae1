/*
 * Runs an ingredient-mixing scene. Public handlers animate each ingredient with DOTween and call
 * IncreaseValue when their tween or coroutine ends. The shared counter value reaches 7 once every
 * handler has run once, because milk adds two, and that slides the blender in. AnimationComplete
 * then moves the blender out and the next button in. Most objects are looked up by name at call
 * time, so renaming a scene object breaks the step that uses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Scene21 : MonoBehaviour
{

    /// <summary>
    /// Wait that PlayParticles reads when it starts. The handlers set it before starting that
    /// coroutine, but ChangeSprite reuses whatever was set last, or 0 if nothing was.
    /// </summary>
    float delay;
    /// <summary>
    /// Count of finished ingredient steps, checked in IncreaseValue.
    /// </summary>
    int value;

    // Use this for initialization
    void Start()
    {
        value = 0;
        DOTween.Init();

        GameObject.Find("p1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("BGSound").GetComponent<AudioSource>().DOFade(0.3f, 3f);

    }
    public void CheeseBowlInRect()
    {
        Debug.Log("Cheese Bowl Caught Red Handed");
        GameObject.Find("CheeseFilledBowl").transform.DOMove(new Vector3(0.8448759f, 2, 0), 1);
        // The rotation finishes at one second and counts the cheese step. The bowl itself is
        // destroyed at two seconds.
        GameObject.Find("CheeseFilledBowl").transform.DORotate(new Vector3(0, 0, 100), 1, RotateMode.Fast).OnComplete(IncreaseValue);
        Destroy(GameObject.Find("CheeseFilledBowl"), 2f);
        delay = 2f;
        StartCoroutine("PlayParticles");
        // With delay at 2, the particles and chime fire at 2 s, and the drop sounds play at 1.5,
        // 1.8 and 2.1 s.
        StartCoroutine("PlaySounDrop");
    }
    IEnumerator PlayParticles()
    {

        yield return new WaitForSeconds(delay);
        GameObject.Find("p2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("magic-spell-chime").GetComponent<AudioSource>().Play();
    }
    IEnumerator PlaySounDrop()
    {
        yield return new WaitForSeconds(1.5f);
        for (int i = 1; i < 4; i++)
        {
            GameObject.Find("Drop" + i).GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.3f);
        }
    }
    public void MilkInRect()
    {
        GameObject.Find("Milk").transform.DOMove(new Vector3(-1.28f, 0.89f, 0), 1).OnComplete(MilkAnim);
    }
    void MilkAnim()
    {
        GameObject.Find("Milk").GetComponent<tk2dSpriteAnimator>().Play();
        // Counts once when MilkLayer finishes fading in. AnimationStarted counts the milk again at
        // its end, so milk gives two of the seven.
        GameObject.Find("MilkLayer").GetComponent<tk2dSprite>().DOFade(1, 0.5f).OnComplete(IncreaseValue);
        StartCoroutine(AnimationStarted());
    }

    IEnumerator AnimationStarted()
    {


        GameObject.Find("Water Milk Liquid Pouring (1)").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(5f);
        // The animator is removed before SetSprite so it can no longer swap out the frame set just
        // below.
        Destroy(GameObject.Find("Milk").GetComponent<tk2dSpriteAnimator>());
        GameObject.Find("MilkLayer").GetComponent<tk2dSprite>().DOFade(0, 0.5f);

        GameObject.Find("Milk").GetComponent<tk2dSprite>().SetSprite("milk-box");
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Water Milk Liquid Pouring (1)").GetComponent<AudioSource>().Stop();
        Destroy(GameObject.Find("Milk"));
        GameObject.Find("p2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("magic-spell-chime").GetComponent<AudioSource>().Play();
        IncreaseValue();
    }
    /// <summary>
    /// iTween.Stop first halts any iTween motion on the egg so two systems do not move it at once.
    /// Three local-position tweens are then staggered by their delays. The egg rises to y 3.31 over
    /// 0 to 0.5 s, drops to 2.3 over 0.5 to 1 s with the break sound, then goes to 3.09 over 1 to
    /// 1.5 s before its sprite changes.
    /// </summary>
    public void EggIn(GameObject egg)
    {
        Debug.Log("Egg:_"+egg.name);
        iTween.Stop(egg);
        egg.transform.DOLocalMove(new Vector3(-3.245207f, 3.31f, 0), 0.5f);
        egg.transform.DOLocalMove(new Vector3(-3.245207f, 2.3f, 0), 0.5f).OnComplete(EggSound).SetDelay(.5f);
        egg.transform.DOLocalMove(new Vector3(-3.245207f, 3.09f, 0), 0.5f).OnComplete(delegate
        {
            ChangeSprite(egg);
        }).SetDelay(1f);
    }
    void EggSound()
    {
        GameObject.Find("Egg_Break_Sound (1)").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// The splash fades in over 0.5 s and out over the next 0.5 s. Over that same second EggLayer
    /// fades in and counts when it finishes. The tray is destroyed at 1.5 s.
    /// </summary>
    void ChangeSprite(GameObject obj)
    {
        obj.GetComponent<tk2dSprite>().SetSprite("B-EGG-2");
        GameObject.Find("EggSplash").GetComponent<tk2dSprite>().DOFade(1, 0.5f);
        GameObject.Find("EggSplash").GetComponent<tk2dSprite>().DOFade(0, 0.5f).SetDelay(.5f);
        GameObject.Find("EggLayer").GetComponent<tk2dSprite>().DOFade(1, 0.5f).OnComplete(IncreaseValue).SetDelay(.5f);
        StartCoroutine("PlayParticles");
        Destroy(GameObject.Find("EggsTray"), 1.5f);
    }
    public void FlourTime()
    {
        GameObject.Find("Flour_Sound (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("FlourScoop").transform.DORotate(new Vector3(0, 0, 15), 1f, RotateMode.Fast);
        GameObject.Find("FlourScoop").transform.GetChild(1).transform.gameObject.GetComponent<tk2dSprite>().DOFade(0, 1f);
        GameObject.Find("FlourPart").GetComponent<ParticleSystem>().Play();
        // The fade starts at 0.5 s and ends at 2.5 s, so the flour is counted before the scoop,
        // particles and Flour are destroyed at 3 s.
        GameObject.Find("FlourLayer").GetComponent<tk2dSprite>().DOFade(1, 2f).OnComplete(IncreaseValue).SetDelay(.5f);
        Destroy(GameObject.Find("FlourScoop"), 3f);
        Destroy(GameObject.Find("FlourPart"), 3f);
        delay = 3f;
        StartCoroutine("PlayParticles");
        Destroy(GameObject.Find("Flour"), 3f);
    }

    public void SugarTime()
    {
        GameObject.Find("Flour_Sound (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("SugarScoop").transform.DORotate(new Vector3(0, 0, 15), 1f, RotateMode.Fast);
        // Sugar is counted when the scoop's second child finishes fading, at 1 s.
        GameObject.Find("SugarScoop").transform.GetChild(1).transform.gameObject.GetComponent<tk2dSprite>().DOFade(0, 1f).OnComplete(IncreaseValue);
        GameObject.Find("SugarParticles").GetComponent<ParticleSystem>().Play();
        Destroy(GameObject.Find("SugarScoop"), 3f);
        Destroy(GameObject.Find("SugarParticles"), 3f);
        delay = 3f;
        StartCoroutine("PlayParticles");
        Destroy(GameObject.Find("Sugar"), 3f);
    }

    public void PowderTime()
    {
        GameObject.Find("Flour_Sound (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("PowderScoop").transform.DORotate(new Vector3(0, 0, 15), 1f, RotateMode.Fast);
        GameObject.Find("PowderScoop").transform.GetChild(1).transform.gameObject.GetComponent<tk2dSprite>().DOFade(0, 1f).OnComplete(IncreaseValue);
        GameObject.Find("PowderParticles").GetComponent<ParticleSystem>().Play();
        Destroy(GameObject.Find("PowderScoop"), 3f);
        Destroy(GameObject.Find("PowderParticles"), 3f);
        delay = 3f;
        StartCoroutine("PlayParticles");
        Destroy(GameObject.Find("BakingPowder"), 3f);
    }

    void IncreaseValue()
    {
        value++;
        Debug.Log("Value Increased:_"+value);
        // Exactly 7 triggers the blender: cheese 1, milk 2, egg 1, flour 1, sugar 1 and powder 1.
        // If a step repeats, value passes 7 and this check does not fire again.
        if (value == 7)
        {
             GameObject.Find("Blender").transform.DOMoveX(3.2304f, 0.5f);
            GameObject.Find("p1").GetComponent<ParticleSystem>().Play();
        }
    }

    public void AnimationComplete()
    {
        // The blender leaves after 1.5 s, and the next button arrives at 2.5 s.
        GameObject.Find("Blender").transform.DOMoveX(13.2304f, 0.5f).SetDelay(1.5f);
        // Later PlayParticles runs read this delay. The ParticelsPlay coroutine started below does
        // not.
        delay = 0.5f;
        GameObject.Find("NextButton").transform.DOMoveX(3f, 0.5f).SetDelay(2.5f);
        StartCoroutine("ParticelsPlay");
    }

    /// <summary>
    /// Three bursts of 200 particles at 0.5 s spacing. It is started by its string name, so
    /// renaming it breaks AnimationComplete.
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


    // Update is called once per frame
    void Update()
    {

    }
}
