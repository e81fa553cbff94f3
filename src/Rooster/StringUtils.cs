namespace Rooster {
	public static class StringUtils {
		/// <summary>
		/// Seconds as "mm:ss", e.g. 200 gives "03:20".
		/// </summary>
		public static string ConvertSecondToTimer(int seconds) {
			return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
		}
	}
}
