/*
 * Scrolls the main texture of this renderer's shared material sideways, adding 0.001 to the offset
 * every 0.1 seconds and wrapping it below 1.
 */
using UnityEngine;

public class MoveCloudes : MonoBehaviour {

    Material _material;
    float _offset = 0;
	// Use this for initialization
	void Start () {
        // Because the material is shared, the scroll shows on every renderer using it.
        _material = GetComponent<Renderer>().sharedMaterial;
        InvokeRepeating("Work", 0, .1f);
	}

    void Work()
    {
        _offset += 0.001f;
        if (_offset > 1)
            _offset--;
        _material.SetTextureOffset("_MainTex", new Vector2(_offset, 0));
    }
}
