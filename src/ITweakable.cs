/// <summary>
/// Implemented by scripts that copy values from the tweakables manager.
/// </summary>
public interface ITweakable
{
	void UpdateTweakables();
}
