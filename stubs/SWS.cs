// Stand-in for the Simple Waypoint System asset's splineMove: instead of following a path, it moves
// its object forward at `speed` units a second until Stop().
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed;
        bool stopped;

        void Update()
        {
            if (!stopped) transform.position += transform.forward * (speed * Time.deltaTime);
        }

        public void Stop() => stopped = true;
    }
}
