using UnityEngine;

// the match timer
public class Countdown : MonoBehaviour
{
}
