/*
 * Scrolls a texture on a material each frame by adding uvAnimationRate times frame time to a
 * running offset and applying that offset to the texture named textureName.
 */
using UnityEngine;

public class AnimatedUVs : MonoBehaviour {
	
	public int materialIndex = 0;
    [SerializeField] 
    private Material _material;
	
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;

	void LateUpdate() 
	{
		uvOffset += ( uvAnimationRate * Time.deltaTime );

        _material.SetTextureOffset(textureName, uvOffset);
      
	}
}
