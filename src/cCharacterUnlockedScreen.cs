/*
 * Builds a 3D preview of the most recently awarded character inside a UI container each time the
 * screen is enabled, and shows its name from the store manager. The prefab is instantiated and its
 * children are moved under a copy of the shared animation template. It is then placed, scaled,
 * coloured and given its head type, and the whole hierarchy is put on the UI layer before the idle
 * animation starts. With no awarded character, the screen deactivates itself.
 */
using UnityEngine;
using TMPro;

public class cCharacterUnlockedScreen : MonoBehaviour
{
	public TextMeshProUGUI m_TeamName;
	public Transform m_CharacterPrefabContainer;
	public float m_CharacterScale = 150.0f;
	private cCharacterManager.cCharacterItem m_DisplayedItem;

	void OnEnable()
	{
		if(cMasterManager.GetInstance().m_CharacterManager == null ||
		   cMasterManager.GetInstance().m_StoreManager == null)
		{
			return;
		}
		
		if(m_CharacterPrefabContainer == null)
		{
			return;
		}
		
		// Only the first child is destroyed, and Destroy takes effect at the end of the frame, so
		// the previous preview stays in the hierarchy for the rest of this call.
		if(m_CharacterPrefabContainer.childCount > 0)
		{
			Destroy( m_CharacterPrefabContainer.GetChild(0).gameObject);
		}
		
		m_DisplayedItem = cMasterManager.GetInstance().m_CharacterManager.GetLastAwardedCharacter();
		if(m_DisplayedItem == null)
		{
			gameObject.SetActive(false);
			return;
		}
		
		GameObject characterInstance = Instantiate( m_DisplayedItem.m_CharacterPrefab );
		if(characterInstance == null)
		{
			gameObject.SetActive(false);
			return;
		}
		
		GameObject animationTemplate = GameObject.Instantiate( cMasterManager.GetInstance().m_ObstaclesManager.m_AnimationTemplate );
		animationTemplate.transform.SetParent(characterInstance.transform);
		// The template is appended as the last child, so moving child 0 under it until the
		// template itself is child 0 reparents every original child. For children A and B plus
		// template T, [A,B,T] becomes [B,T], then [T].
		while(characterInstance.transform.GetChild(0) != animationTemplate.transform)
		{
			characterInstance.transform.GetChild(0).SetParent(animationTemplate.transform);
		}
		
		Transform characterInstanceTransform = characterInstance.transform;
		characterInstanceTransform.SetParent(m_CharacterPrefabContainer, true);
		characterInstanceTransform.localPosition = new Vector3(0.0f, -260.0f, -150.0f);
		characterInstanceTransform.localScale = new Vector3(m_CharacterScale, m_CharacterScale, m_CharacterScale);
		characterInstanceTransform.localEulerAngles = new Vector3(0.0f, 158.0f, 0.0f);
		
		cCharacterColours colorChanger = characterInstance.GetComponent<cCharacterColours>();
		if (colorChanger)
		{
			colorChanger.UpdateColours( m_DisplayedItem.m_ShirtMaterial, m_DisplayedItem.m_TeamColours, m_DisplayedItem.m_SkinColour, m_DisplayedItem.m_HairColour );
		}
		
		cCharacterNumbers characterNumbers = characterInstance.GetComponent<cCharacterNumbers>();
		if (characterNumbers)
		{
			characterNumbers.SetupMainCharacter(false);
		}
		
		cRandomiseHead randomiser = characterInstance.GetComponent<cRandomiseHead>();
		if (randomiser)
		{
			randomiser.m_bAllowRandom = false;
			randomiser.SetHead(m_DisplayedItem.m_HeadType);
		}
		
		// Applied recursively so every object in the preview, not just the root, ends up on the UI
		// layer.
		int uiLayer = LayerMask.NameToLayer("UI");
		SetLayerRecursively(characterInstance, uiLayer);
		
		Animation animationComponent = characterInstance.GetComponentInChildren<Animation>();
		animationComponent.Play( "bball_player_character_select_idle" );

		if(m_TeamName != null)
		{			
			m_TeamName.text = cMasterManager.GetInstance().m_StoreManager.GetItemName(m_DisplayedItem.m_SoomlaID, false);
		}
	}

	/// <summary>
	/// Depth-first walk that sets the layer on obj and then on each descendant; a null obj is
	/// ignored.
	/// </summary>
	void SetLayerRecursively(GameObject obj, int newLayer)
	{
		if (null == obj) {return;}
		
		obj.layer = newLayer;
		foreach (Transform child in obj.transform)
		{
			if (null == child) {continue;}
			
			SetLayerRecursively(child.gameObject, newLayer);            
		}
	}
}
