/*
 * Keeps pooled particle effects under this object and plays them on request: one confetti effect,
 * ten footstep effects whose look follows the equipped court, three moving fire effects for each
 * of four intensity levels, and one stationary fire effect per level. Awake registers this manager
 * with cMasterManager and builds every pool, so SetActive and the Stop and Pause methods need
 * Awake to have run with a master manager present. SetActive reuses pooled instances by moving and
 * reactivating them rather than spawning new objects.
 */
using UnityEngine;

public class cParticlesManager : MonoBehaviour
{
    public cParticle PFX_Confettti;
    
    public cParticle PFX_FootstepWood;
    public cParticle PFX_FootstepConcrete;
    public cParticle PFX_FootstepBlue;
    public cParticle PFX_FootstepGreen;
    public cParticle PFX_FootstepIce;

    /// <summary>
    /// Indexed by fire level; Awake reads entries 0 to 3 of each array, so both arrays need at
    /// least four prefabs.
    /// </summary>
    public cParticle[] PFX_OnFireLevelPrefabs;
    public cParticle[] PFX_OnFireStationaryLevelPrefabs;
    /// <summary>
    /// Four levels by fireInstanceCount instances; the second size must match fireInstanceCount,
    /// which every loop and the round-robin counter use as the bound.
    /// </summary>
    private cParticle[,] m_PlayerOnFireLevel = new cParticle[ 4, 3 ];    
    private cParticle[] m_PlayerOnFireStationaryLevel = new cParticle[ 4 ];    

    /// <summary>
    /// Footstep instances are reused in a ring, so the eleventh footstep request moves instance 0
    /// again.
    /// </summary>
    private cParticle[] m_PlayerFootstepInstances = new cParticle[ 10 ];
    private cParticle m_ConfettiInstance;


    private int m_nImpactIndex = 0;
    private int m_nImpactCloudIndex = 0;
    private int m_nPickupIndex = 0;
    private int m_nFootstepIndex = 0;
    /// <summary>
    /// Next instance to use at each fire level, kept in the range 0 to fireInstanceCount - 1.
    /// </summary>
    int[] m_nOnFireIndexes = new int[4];
    private int fireInstanceCount = 3;

    void Awake()
    {
		// With no master manager nothing is registered and the pools stay empty.
		if (cMasterManager.GetInstance() == null)
			return;

        cMasterManager.GetInstance().m_ParticlesManager = this;

        m_ConfettiInstance = Instantiate(PFX_Confettti.gameObject).GetComponent<cParticle>();
        m_ConfettiInstance.transform.SetParent(transform);
        m_ConfettiInstance.Activate(false);

        for (int i = 0; i < 4; i++)
            
		{
            for(int j = 0; j < fireInstanceCount;j++)
            {
                m_PlayerOnFireLevel[i,j] = Instantiate(PFX_OnFireLevelPrefabs[i].gameObject).GetComponent<cParticle>();
                m_PlayerOnFireLevel[i,j].transform.SetParent(transform);
                m_PlayerOnFireLevel[i,j].Activate(false);
            }
		}
        for (int i = 0; i < m_PlayerOnFireStationaryLevel.Length; i++)
        {
            m_PlayerOnFireStationaryLevel[i] = Instantiate(PFX_OnFireStationaryLevelPrefabs[i].gameObject).GetComponent<cParticle>();
            m_PlayerOnFireStationaryLevel[i].transform.SetParent(transform);
            m_PlayerOnFireStationaryLevel[i].Activate(false);
        }

		// Footsteps are built last through UpdateCourt, which reads the equipped pitch, so the
		// pitch manager must already be registered with an equipped pitch.
		UpdateCourt();
    }

    
    /// <summary>
    /// Rebuilds the footstep pool for the equipped court: old instances are destroyed, a prefab is
    /// chosen by court ID and ten fresh inactive copies take their slots. m_nFootstepIndex is not
    /// reset, which is fine because the pool size never changes.
    /// </summary>
    public void UpdateCourt()
    {
		//destroy all of the footsteps particle systems
		for (int i = 0; i < m_PlayerFootstepInstances.Length; i++)
		{
			if(m_PlayerFootstepInstances[i] != null)
			{
				Destroy(m_PlayerFootstepInstances[i].gameObject);
			}
		}

		// Wood is the fallback for any court ID not matched below.
		GameObject footstepPrefab = PFX_FootstepWood.gameObject;

		string equipped = cMasterManager.GetInstance ().m_PitchManager.m_EquippedPitch.m_SoomlaID;

		if (equipped == "court_hardwood")
		{
			footstepPrefab = PFX_FootstepWood.gameObject;
		}
		else if (equipped == "court_concrete")
		{
			footstepPrefab = PFX_FootstepConcrete.gameObject;
		}
		else if (equipped == "court_green_asphalt")
		{
			footstepPrefab = PFX_FootstepGreen.gameObject;
		}
		else if (equipped == "court_blue_asphalt")
		{
			footstepPrefab = PFX_FootstepBlue.gameObject;
		}
		else if (equipped == "court_ice")
		{
			footstepPrefab = PFX_FootstepIce.gameObject;
		}


		// Unity defers Destroy to the end of the frame, but the array slots are overwritten here
		// at once, so later calls only see the new instances.
		for (int i = 0; i < m_PlayerFootstepInstances.Length; i++)
		{
			m_PlayerFootstepInstances[i] = Instantiate(footstepPrefab).GetComponent<cParticle>();
			m_PlayerFootstepInstances[i].transform.SetParent(transform);
			m_PlayerFootstepInstances[i].Activate(false);
		}
    }

    /// <summary>
    /// Resets every moving fire instance at all levels; stationary fires are handled by
    /// StopAllStationaryFire.
    /// </summary>
    public void StopAllFire()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < fireInstanceCount; j++)
            {
                m_PlayerOnFireLevel[i, j].Reset();
            }
        }
    }

    

    public void StopAllStationaryFire()
    {
        for (int i = 0; i < m_PlayerOnFireStationaryLevel.Length; i++)
        {
            m_PlayerOnFireStationaryLevel[i].Reset();
        }
    }

    /// <summary>
    /// Pauses or resumes the two fire pools only; confetti and footsteps are not touched.
    /// </summary>
    public void PauseParticles(bool pause)
    {
        for (int i = 0; i < m_PlayerOnFireStationaryLevel.Length; i++)
        {
            m_PlayerOnFireStationaryLevel[i].Pause(pause);
        }

        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < fireInstanceCount; j++)
            {
                m_PlayerOnFireLevel[i, j].Pause(pause);
            }
        }
    }

	/// <summary>
	/// Places and plays one pooled effect. Confetti and footsteps follow bActive and return null;
	/// both fire types always activate and return the instance used, so the caller can keep a
	/// handle to it. Types with no case here do nothing and return null.
	/// </summary>
	public cParticle SetActive( cParticle.ePFX pfxType, bool bActive, Vector3 position = default(Vector3), Transform newParent = null, float rotation = 0)
	{
		switch (pfxType)
		{
		case cParticle.ePFX.TOUCHDOWN_CONFETTI:
			{
				m_ConfettiInstance.transform.position = position;

				m_ConfettiInstance.Activate( bActive);
			}
			break;
		case cParticle.ePFX.FOOTSTEP:
			{
				m_PlayerFootstepInstances[ m_nFootstepIndex ].transform.position = position;
				Vector3 modEulers = m_PlayerFootstepInstances[ m_nFootstepIndex ].transform.eulerAngles;
				// Only the yaw is replaced, so the prefab's x and z tilt are kept.
				modEulers.y = rotation;
				m_PlayerFootstepInstances[ m_nFootstepIndex ].transform.eulerAngles = modEulers;
				m_PlayerFootstepInstances[ m_nFootstepIndex ].Activate( bActive);

				m_nFootstepIndex++;
				if( m_nFootstepIndex >= m_PlayerFootstepInstances.Length )
				{
					m_nFootstepIndex = 0;
				}
			}
			break;
            case cParticle.ePFX.ON_FIRE:
                {
                    // Fire level is the multiplier count minus 2, clamped to 0..fireInstanceCount
                    // (3), matching the four rows. Example: multiplier 4 gives level 2, multiplier
                    // 1 gives 0, multiplier 7 gives 3.
                    int level = cMasterManager.GetInstance().m_MultiplierManager.GetMultiplierCount() - 2;
                    level = Mathf.Min(level, fireInstanceCount);
                    level = Mathf.Max(level,0);
                    m_PlayerOnFireLevel[level, m_nOnFireIndexes[ level ]].transform.position = position;
                    m_PlayerOnFireLevel[level, m_nOnFireIndexes[ level ]].Activate(true);
                    // The used index is saved before advancing, so the returned instance is the
                    // one just placed, not the next in line.
                    int index = m_nOnFireIndexes[ level ];
                    m_nOnFireIndexes[ level ]++;
                    if( m_nOnFireIndexes[ level ] >= fireInstanceCount )
                    {
                        m_nOnFireIndexes[ level ] = 0;
                    }
                    return m_PlayerOnFireLevel[level,index];
                }
            case cParticle.ePFX.ON_FIRE_STATIONARY:
                {
                    // Same level rule as ON_FIRE, but with one instance per level, so a second
                    // request at the same level moves the existing effect.
                    int level = cMasterManager.GetInstance().m_MultiplierManager.GetMultiplierCount() - 2;
                    level = Mathf.Min(level, fireInstanceCount);
                    level = Mathf.Max(level,0);
                    m_PlayerOnFireStationaryLevel[level].transform.position = position;
                    m_PlayerOnFireStationaryLevel[level].Activate(true);
                    return m_PlayerOnFireStationaryLevel[level];
                }
		}


		return null;
	}
}
