/*
 * Builds and tracks a run's route as a list of left or right steps, each possibly flagged to spawn
 * a runner, and turns step indexes into positions. GenerateNewPath fills the list from the current
 * difficulty settings and resets the current step to 0; IncreaseStep then advances it. The
 * position and lane getters derive sideways and forward offsets from the accumulated directions,
 * using m_PlayerWidth per sideways move and m_PlayerLength per forward step.
 */
using UnityEngine;
using System.Collections.Generic;
using ElneRex;
using Soomla.Store;

public class cPathManager : MonoBehaviour {

	// types
	private int m_CurrentStep;

	public enum ePathDirection
	{
		RIGHT, LEFT
	}
	public enum eForceDirection
	{
		FORCE_LEFT, FORCE_RIGHT, NONE
	}

	public struct sPathStepInfo
	{
		public ePathDirection pathDirection;
		public bool spawnRunner;
	}
	[HideInInspector]
	public List<sPathStepInfo> m_CurrentPath = new List<sPathStepInfo>();

	public float m_PlayerWidth = 2.0f;
	public float m_PlayerLength = 10.0f;

	/// <summary>
	/// Overrides the random side choice, though the balance rule in GenerateNewPath can still flip
	/// a forced step.
	/// </summary>
	public eForceDirection m_ForceDirection = eForceDirection.NONE;

	bool m_bSpawnRunner;


	// functions
	void Awake()
	{
		cMasterManager.GetInstance ().m_PathManager = this;
	}

	public void GenerateNewPath()
	{
		cRunDifficulty difficulty = cMasterManager.GetInstance().m_DifficultyManager.GetRunDifficultySettings();
		int numPasses = difficulty.m_NumberOfPasses;
		m_CurrentPath.Clear();
		// totalRight is always minus totalLeft, so once one side leads by three the next step is
		// forced the other way. With FORCE_LEFT the path runs L L L R L R L R and so on.
		int forceOffset = 3;
		int totalRight = 0;
		int totalLeft = 0;
		for( int i = 0; i < numPasses; i++ )
		{
			bool pathLeft = Random.value > 0.5f;

			if(m_ForceDirection == eForceDirection.NONE)
			{

			}
			else if(m_ForceDirection == eForceDirection.FORCE_RIGHT)
			{
				pathLeft = false;
			}
			else // (m_ForceDirection == eForceDirection.FORCE_LEFT)
			{
				pathLeft = true;
			}


			if(pathLeft)
			{
				if(totalLeft >= forceOffset)
				{
					pathLeft = false;	
				}
			}
			else
			{
				if(totalRight >= forceOffset)
				{
					pathLeft = true;	
				}
			}

			totalLeft += pathLeft? 1 : -1;
			totalRight += !pathLeft? 1 : -1;
			sPathStepInfo info = new sPathStepInfo();
			info.pathDirection = pathLeft? ePathDirection.LEFT : ePathDirection.RIGHT;
			info.spawnRunner = false;

			m_CurrentPath.Add(info);
		}

		m_CurrentStep = 0;

		// setup the initial runners as they appear on the path
		int numberOfRunners = difficulty.m_NumberOfRunners;
		// Candidates are steps 1 to Count - 1, so the first step never gets a runner; numPasses
		// must be at least 1 for this array size to be valid.
		int[] randomIndexes = new int[ m_CurrentPath.Count - 1 ];
		for( int i = 0; i < randomIndexes.Length; i++ )
		{
			randomIndexes[ i ] = i + 1; 
		}

		// Fisher-Yates shuffle, so taking the first numberOfRunners entries picks distinct random
		// steps. Runners beyond the number of candidates are dropped.
		for( int i = 0; i < randomIndexes.Length; i++ )
		{
			int temp = randomIndexes[ i ];
			int randomIndex = Random.Range(i,randomIndexes.Length);
			randomIndexes[i] = randomIndexes[randomIndex];
			randomIndexes[randomIndex] = temp;
		}
		for( int i = 0; i < randomIndexes.Length; i++ )
		{
			if( numberOfRunners > 0 )
			{
				// sPathStepInfo is a struct, so the list returns a copy that has to be written
				// back.
				sPathStepInfo info = m_CurrentPath[ randomIndexes[i] ];
				info.spawnRunner = true;
				m_CurrentPath[ randomIndexes[i] ] = info;
				numberOfRunners--;
			}
		}
	}

	public int GetCurrentStep()
	{
		return m_CurrentStep;
	}

	public int GetRemainingSteps()
	{
		return m_CurrentPath.Count - m_CurrentStep;
	}

	public int GetNumberOfSteps()
	{
		return m_CurrentPath.Count;
	}

	public ePathDirection GetStepDirection( int index )
	{
		return m_CurrentPath[ index ].pathDirection;
	}

	public ePathDirection GetStepDirection()
	{
		return GetStepDirection( m_CurrentStep );
	}

	/// <summary>
	/// Integer division: with 7 steps this is true from step 3 on.
	/// </summary>
	public bool IsHalfway()
	{
		return m_CurrentStep >= (m_CurrentPath.Count/2);
	}

	/// <summary>
	/// Clamps at the last step, so GetStepDirection() and CanSpawnRunner() stay in range.
	/// </summary>
	public void IncreaseStep()
	{
		m_CurrentStep++;
		if( m_CurrentStep > m_CurrentPath.Count - 1 )
		{
			m_CurrentStep = m_CurrentPath.Count - 1;
		}
		else
		{
			m_bSpawnRunner = true;
		}
	}

	public bool CanSpawnRunner()
	{
		return m_CurrentPath[ m_CurrentStep ].spawnRunner;
	}

	/// <summary>
	/// Adds one player width per earlier step, plus for right and minus for left. Example: R, L, R
	/// with width 2 gives index 3 a position of 2 - 2 + 2 = 2.
	/// </summary>
	public float GetWidthPosition( int index )
	{
		// no position change on zero index
		if( index <= 0 )
		{
			return 0f;
		}

		float xPos = 0f;
		for( int i = 0; i < index; i++ )
		{
			xPos += GetStepDirection( i ) == ePathDirection.RIGHT ? m_PlayerWidth : -m_PlayerWidth;
		}
		return xPos;
	}

	public float GetWidthPosition()
	{
		return GetWidthPosition( m_CurrentStep );
	}

	public float GetLengthPosition( int index )
	{
		return m_PlayerLength + (m_PlayerLength*index);
	}

	/// <summary>
	/// Uses the previous step's index, so step 0 maps to 0 and, with length 10, step 3 maps to 30.
	/// </summary>
	public float GetLengthPosition()
	{
		return GetLengthPosition( m_CurrentStep - 1 );
	}

	/// <summary>
	/// Passing the next index makes the sum include the current step's own direction.
	/// </summary>
	public int GetFinalLane()
	{
		return GetLane( m_CurrentStep + 1 );
	}

	/// <summary>
	/// xPos is always a whole number of widths, so this is net right steps minus left steps; the R,
	/// L, R example gives lane 1.
	/// </summary>
	public int GetLane( int index )
	{
		float xPos = GetWidthPosition(index);
		return (int)(xPos/m_PlayerWidth);
	}
}
