/*
 * Applies a character item's shirt material and colours to the renderers of one character model.
 */
using UnityEngine;

public class cCharacterColours : MonoBehaviour
{
	public Renderer m_ShirtRenderer;
	public Renderer[] m_TeamColourRenderers;
	public Renderer m_SkinRenderer;
	public Renderer m_HairRenderer;

	/// <summary>
	/// Team colour i goes on team colour renderer i.
	/// </summary>
	public void UpdateColours(Material shirtMaterial, Color[] teamColours, Color skinColour, Color hairColour)
	{
		m_ShirtRenderer.material = shirtMaterial;
		// Stops at the shorter array, so extra colours or extra renderers are left untouched.
		for(int i = 0; i < m_TeamColourRenderers.Length && i < teamColours.Length; ++i)
		{
			m_TeamColourRenderers[i].material.color = teamColours[i];
		}
		m_SkinRenderer.material.color = skinColour;
		m_HairRenderer.material.color = hairColour;
	}
}
