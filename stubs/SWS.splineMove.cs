// Stand-in for SWS's path mover (splineMove): no path is followed; it keeps whether it moves and prints
// each Stop and Resume.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        bool stopped;

        public void Stop()
        {
            stopped = true;
            Debug.Log(gameObject.name + " stops on its path");
        }

        public void Resume()
        {
            stopped = false;
            Debug.Log(gameObject.name + " moves on along its path");
        }

        public override string ToString() => "splineMove " + (stopped ? "stopped" : "moving");
    }
}
