// Stand-in for HeadLookController (a head-look component), not the component itself: there is no
// skeleton here, so while enabled it turns its whole transform toward target each frame.
using UnityEngine;

public class HeadLookController : MonoBehaviour
{
    public Vector3 target;

    void Update()
    {
        Vector3 direction = target - transform.position;
        if (direction != Vector3.zero)
            transform.rotation = Quaternion.LookRotation(direction);
    }
}
