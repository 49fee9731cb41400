/*
 * Scrolls a texture on one of this renderer's materials by moving its UV offset at a steady rate
 * per second.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour {

    public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";
	public int materialIndex = 0;
    
    Vector2 uvOffset = Vector2.zero;
   
    void LateUpdate() 
    {
        // The offset keeps growing while the renderer is disabled, so scrolling continues from the
        // point that elapsed time gives.
        uvOffset += ( uvAnimationRate * Time.deltaTime );

        if ( GetComponent<Renderer>().enabled )
        {
            GetComponent<Renderer>().materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
        }
    }
}
