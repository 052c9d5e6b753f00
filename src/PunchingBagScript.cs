/*
 * Spawns a dust effect under the object each time something collides with it, and again on every
 * physics step the contact lasts.
 */
using UnityEngine;

public class PunchingBagScript : MonoBehaviour {

    /// <summary>
    /// Subtracted from the object's position, so dust appears 2.21 units below the pivot.
    /// </summary>
    public Vector3 offset = new Vector3(0f, 2.21f, 0f);
    
	// Use this for initialization
	void Start () {
	}

    // Update is called once per frame
    void Update () {

    }

    public void OnCollisionEnter(Collision col)
    {
        Debug.Log("PLayer name"+ col.gameObject.name);
        GameObject dust = Instantiate(Resources.Load("DustEffectLandOne"), transform.position - offset, Quaternion.identity) as GameObject;
        // Parenting keeps each dust instance moving with the object.
        dust.transform.SetParent(gameObject.transform);
    }

    public void OnCollisionStay(Collision  col)
    {
        // Runs every physics step while contact persists, so a long contact spawns many dust
        // instances.
        GameObject dust = Instantiate(Resources.Load("DustEffectLandOne"), transform.position - offset, Quaternion.identity) as GameObject;
        dust.transform.SetParent(gameObject.transform);
    }
}
