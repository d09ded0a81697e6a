/// <summary>
/// Counts of passes and runners for a run, 8 and 3 by default.
/// </summary>
[System.Serializable]
public class cRunDifficulty
{
	public int m_NumberOfPasses = 8;
	public int m_NumberOfRunners = 3;
}
