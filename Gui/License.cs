using Sentinel;

namespace Gui
{
	/// <summary>
	/// Licence values of a translator. A derived class sets this tool's key and versions; the
	/// check itself asks the Sentinel licence client.
	/// </summary>
	public class License
	{
		public string KEY;
		public string sC2_SYSVER;
		public string sC2_SYSVER_BASE;

		/// <summary>
		/// Answers 1 when the client grants a licence for the key and versions.
		/// </summary>
		public static int Sentnel_HasLicense(string key, string version, string baseVersion, int flag)
		{
			return SentinelClient.HasLicense(key, version, baseVersion, flag);
		}

		public static void Sentnel_ReleaseLicense()
		{
			SentinelClient.ReleaseLicense();
		}
	}
}
