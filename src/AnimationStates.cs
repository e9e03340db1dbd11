/*
 * Plays this object's Animation at start when a static flag, shared by all instances, is true;
 * OnCanvasAnimEnd sets it true.
 */
using UnityEngine;

public class AnimationStates : MonoBehaviour
{
    /// <summary>
    /// Being static, one value is shared by every instance.
    /// </summary>
    public static bool canvsplayanim = true;

    void Start()
    {
        if (canvsplayanim == true)
        {
            GetComponent<Animation>().Play();
        }
    }

    public void OnCanvasAnimEnd()
    {
        canvsplayanim = true;
    }
}
