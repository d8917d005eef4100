namespace Gui
{
	/// <summary>
	/// Inside this namespace, the unqualified name ResourceManager means this class. GetString
	/// returns null for a missing key.
	/// </summary>
	public class ResourceManager
	{
		// Static variables
		static private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResourceManager));

		// Static methods
		static public string GetString(string strKey)
		{
			return resources.GetString(strKey);
		}
	}
}
