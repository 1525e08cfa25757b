// Stand-in for the waypoint mover library: a path of waypoints, and a mover that from Start walks
// them at speed units a second and halts at the last one.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;
    }

    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float speed;
        int next = -1;

        void Start() => next = 0;

        void Update()
        {
            if (next < 0 || next >= pathContainer.waypoints.Length)
                return;
            var target = pathContainer.waypoints[next].position;
            var way = target - transform.position;
            float step = speed * Time.deltaTime;
            if (way.magnitude <= step)
            {
                transform.position = target;
                next++;
            }
            else
                transform.position += way * (step / way.magnitude);
        }

        public void ChangeSpeed(float value) => speed = value;

        public void Stop() => next = -1;
    }
}
