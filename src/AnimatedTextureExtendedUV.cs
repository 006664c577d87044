using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour {

	public int rowNumber; // zero indexed starting from bottom
	public int colNumber; // zero indexed starting from left
	Vector2 offset;
	public int colCount = 4;
	public int rowCount = 4;
	
	public int totalCells = 4;
	public int fps = 10;
	void Update() {
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}
	void SetSpriteAnimation(int colCount ,int rowCount, int rowNumber, int colNumber,int totalCells,int fps) {
		
		// Example: fps 10 at Time.time 1.25 gives frame 12, which wraps to 0 when totalCells is 4.
		int index = (int)(Time.time * fps);
		
		// Repeat when exhausting all cells
		index = index % totalCells;
		
		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f /rowCount ;
		
		Vector2 size = new Vector2(sizeX,sizeY);
		
		//split into horizontal and vertical index
		var uIndex = index % colCount;
		var vIndex = index / colCount;
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		float offsetX=(uIndex+colNumber) *size.x;
		// Rows count down from the top: rowCount 4, vIndex 1 and rowNumber 0 give 0.75 - 0.25 =
		// 0.5.
		float offsetY=(1.0f-size.y) - (vIndex+rowNumber) * size.y;
		
		Vector2 offset = new Vector2(offsetX,offsetY);
		
		// Reading material gives this renderer its own copy, so other objects keep their offset.
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale ("_MainTex", size);                
		
		
	}
}
