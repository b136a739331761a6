// Stand-in for LeanTween, the tween plug-in, with only what src calls: isTweening.
using UnityEngine;

public static class LeanTween
{
    // The project starts no LeanTween tween anywhere, so nothing is ever tweening.
    public static bool isTweening(GameObject gameObject) => false;
}
