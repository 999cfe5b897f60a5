/// <summary>
/// What each level allows and pays; the last entry holds for every higher level.
/// </summary>
public class GameData
{
	static readonly int[] m_max_lines = { 5, 9, 15, 20, 25 };
	static readonly int[] m_max_bet = { 5, 10, 25, 50, 100 };
	static readonly int[] m_levelup_bonus = { 0, 500, 1000, 2500, 5000 };

	static int index(int level)
	{
		return System.Math.Min(level, m_max_bet.Length) - 1;
	}

	public static int max_lines(int level)
	{
		return m_max_lines[index(level)];
	}

	public static int max_bet(int level)
	{
		return m_max_bet[index(level)];
	}

	public static int levelup_bonus(int level)
	{
		return m_levelup_bonus[index(level)];
	}
}
