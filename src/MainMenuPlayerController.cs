/*
 * Pauses this object's spline movement and sets the "isshoot" animator bool for one second, then
 * clears it and resumes the spline; nothing happens without a splineMove.
 */
using UnityEngine;
using System.Collections;
public class MainMenuPlayerController : MonoBehaviour {

    public void ChangeAnimation()
    {
        if(GetComponent<SWS.splineMove>())
        {
            GetComponent<SWS.splineMove>().Stop();
            GetComponent<Animator>().SetBool("isshoot", true);
            StartCoroutine(Delay());
        }
    }

    public IEnumerator Delay()
    {
        yield return new WaitForSeconds(1f);
        GetComponent<Animator>().SetBool("isshoot", false);
        GetComponent<SWS.splineMove>().Resume();
    }
}
