using UnityEngine;

/// <summary>
/// Same as SetChileTrueHere but keyed by "cookieType"; the saved value must be 1 or more.
/// </summary>
public class SetChileTrueHere1: MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        int cookieN = PlayerPrefs.GetInt("cookieType");
        cookieN--;
        this.gameObject.transform.GetChild(cookieN).gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
