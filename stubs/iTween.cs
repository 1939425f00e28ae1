// Stand-in for iTween: no iTween motion is started here, so Stop has nothing to stop.
using UnityEngine;

public class iTween
{
    public static void Stop(GameObject target) { }
}
