namespace ru.dalmetra
{
	public static class Utils
	{
		/// <summary>
		/// Set from World.debug at start: whether the game logs its debug messages.
		/// </summary>
		public static bool debug = false;
	}
}
