using UnityEngine;

public class cParticle : MonoBehaviour
{
	public enum ePFX
	{
		TOUCHDOWN_CONFETTI,
		FOOTSTEP,
		ON_FIRE,
		ON_FIRE_STATIONARY
	}

	/// <summary>
	/// Shows the effect and plays it from the start, or stops and hides it.
	/// </summary>
	public void Activate(bool bActive)
	{
		ParticleSystem particles = GetComponent<ParticleSystem>();
		particles.Stop();
		gameObject.SetActive(bActive);
		if(bActive)
		{
			particles.Play();
		}
	}

	public void Reset()
	{
		Activate(false);
	}

	/// <summary>
	/// Pauses a playing effect, or resumes a paused one; a stopped effect stays stopped.
	/// </summary>
	public void Pause(bool bPause)
	{
		ParticleSystem particles = GetComponent<ParticleSystem>();
		if(bPause && particles.isPlaying)
		{
			particles.Pause();
		}
		else if(!bPause && particles.isPaused)
		{
			particles.Play();
		}
	}
}
