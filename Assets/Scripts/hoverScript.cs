using UnityEngine;

[System.Serializable]
public class hoverScript : MonoBehaviour 
{
	public string levelToLoad;
	public Texture2D originalTexture; // original texture
	public Texture2D hoverTexture; //texture to show when the play button is hovered on
	
	/// <summary>
	/// Mouse events fire only when this object has a collider.
	/// </summary>
	public void OnMouseEnter()
	{
		renderer.material.mainTexture = hoverTexture; // changes the button's texture to hovered texture
	}
	
	public void OnMouseExit()
	{
		renderer.material.mainTexture = originalTexture; // changes the button's texture back to what it was originally
	}
	
	public void OnMouseDown ()
	{
		// levelToLoad must name a scene added to the build, or loading fails.
		Application.LoadLevel(levelToLoad);
	}
	
}
