using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    // what it goes for
    public GameObject target;
    public bool enableAI = true;
    // the layers it hits
    public LayerMask HitLayerMask;
}
