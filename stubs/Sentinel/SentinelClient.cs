// Stand-in for the Sentinel licence client, which is outside code that cannot be had here.
// It holds no licence and always refuses: HasLicense never answers 1.
namespace Sentinel
{
	public static class SentinelClient
	{
		/// <summary>
		/// Answers 0 (no licence) for every key, version and flag.
		/// </summary>
		public static int HasLicense(string key, string version, string baseVersion, int flag)
		{
			return 0;
		}

		/// <summary>
		/// Nothing is ever held, so there is nothing to release.
		/// </summary>
		public static void ReleaseLicense()
		{
		}
	}
}
