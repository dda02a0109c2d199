/*
 * Scrolls this object's main texture horizontally, by scrollSpeed texture widths per second.
 */
using UnityEngine;

public class MoveUVs : MonoBehaviour {

    private Renderer myRenderer;
    [SerializeField]
    private float scrollSpeed = 0.5f;

    void Awake()
    {
        myRenderer = GetComponent<Renderer>();

    }

    // Update is called once per frame
    void Update () {
        float offset = Time.time * scrollSpeed;
        // The offset wraps into [0,1): at time 3.2 with speed 0.5 it is 1.6, which gives 0.6.
        myRenderer.material.mainTextureOffset = new Vector2(offset % 1, 0f);
    }
}
