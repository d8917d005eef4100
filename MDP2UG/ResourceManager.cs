/*
 * Looks up localized strings by key from one shared .NET ResourceManager bound to this class's
 * type.
 */
using System.Text;
using System.Resources;

namespace MDP2UG
{
    public class ResourceManager
    {
        private static System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResourceManager));
        
        public static string GetString(string strKey)
        {
            return resources.GetString(strKey);
        }
    }
}
