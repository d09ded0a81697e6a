/*
 * Registers itself on the master manager when it wakes, then, on each UpdatePitchMaterials call,
 * copies the pitch manager's equipped pitch materials onto the four field renderers.
 */
using UnityEngine;

public class cFieldManager : MonoBehaviour
{
	public Renderer m_RunningRenderer;
	public Renderer m_LineWhiteRenderer;
	public Renderer m_LineRedRenderer;
	public Renderer m_LineBlueRenderer;

	void Awake()
	{
		// GetInstance is null until the master manager has woken, so that must happen first.
		cMasterManager.GetInstance().m_FieldManager = this;
	}

	/// <summary>
	/// Puts the equipped pitch's running and line materials on the field.
	/// </summary>
	public void UpdatePitchMaterials()
	{
		// Read on every call, so calling again after the equipped pitch changes shows the new one.
		cPitchManager.cPitch pitch = cMasterManager.GetInstance().m_PitchManager.m_EquippedPitch;
		m_RunningRenderer.material = pitch.m_RunningMaterial;
		m_LineWhiteRenderer.material = pitch.m_LineWhite;
		m_LineRedRenderer.material = pitch.m_LineRed;
		m_LineBlueRenderer.material = pitch.m_LineBlue;
	}
}
