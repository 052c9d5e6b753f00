/*
 * Fills a UI Image from empty to full over time by raising its fill amount each physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class RectRotationScript : MonoBehaviour {
    [Range(-10, 10)]
    public float rotationSpeed;
    public Image fillamount;
    RectTransform newRect;

    // Use this for initialization
    void Start () {
       
        // Overwrites any Image assigned in the inspector with the one on this object.
        fillamount = GetComponent<Image>();
       
        fillamount.fillAmount = 0;

    }

    void FixedUpdate()
    {
        // Unity clamps fillAmount to 1; at the default 0.02 s fixed step the image is full after
        // 100 steps, about two seconds.
        fillamount.fillAmount +=0.01f;
    }
}
