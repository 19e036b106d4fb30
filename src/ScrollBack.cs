using UnityEngine;

public class ScrollBack : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
	{
		Renderer rend = GetComponent<MeshRenderer>();
		Material mat = rend.material;
		Vector2 offset = mat.mainTextureOffset;
		
		// Scrolls by 1/110 of the texture each second, so one full loop takes 110 seconds.
		offset.y -= Time.deltaTime / 110;

		mat.mainTextureOffset = offset;
	}
}
