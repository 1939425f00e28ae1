using UnityEngine;
using DG.Tweening;

/// <summary>
/// Fades the first child in over five seconds after a 1.5 second delay; the object must have at
/// least one child with a tk2dSprite.
/// </summary>
public class ChildFade : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        DOTween.Init();
        GameObject obj = this.gameObject.transform.GetChild(0).gameObject;
        obj.GetComponent<tk2dSprite>().DOFade(1, 5f).OnComplete(FadeComplete).SetDelay(1.5f);

    }
    void FadeComplete()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
}
