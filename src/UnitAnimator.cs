/*
 * Sets a named bool on the Animator of the same object, looking that Animator up anew on each
 * call.
 */
using UnityEngine;

public class UnitAnimator : MonoBehaviour
{
    public void SetAnimatorBool(string name, bool state)
    {
        GetComponent<Animator>().SetBool(name, state);
    }
}
