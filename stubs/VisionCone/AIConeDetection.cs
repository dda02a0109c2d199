// Stand-in for AIConeDetection (a vision-cone component), not the component itself: each frame it
// collects the active objects within its cone length and angle of view in front of its transform,
// then raises Updated.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AIConeDetection : MonoBehaviour
{
    [SerializeField] float coneLength = 10;
    [SerializeField] float angleOfView = 90;

    public System.Action Updated;

    public List<GameObject> GameObjectIntoCone { get; } = new List<GameObject>();

    void Update()
    {
        GameObjectIntoCone.Clear();
        foreach (GameObject seen in FindObjectsOfType<Transform>().Select(t => t.gameObject))
        {
            Vector3 toSeen = seen.transform.position - transform.position;
            if (seen != gameObject && toSeen.magnitude <= coneLength && Vector3.Angle(transform.forward, toSeen) <= angleOfView / 2)
                GameObjectIntoCone.Add(seen);
        }
        if (Updated != null)
            Updated();
    }
}
