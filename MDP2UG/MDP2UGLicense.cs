/*
 * Gives the Sentinel licence check this translator's key and versions.
 */
using Gui;

namespace MDP2UG
{
	public class MDP2UGLicense : License
	{
		public MDP2UGLicense()
		{
			sC2_SYSVER = "5.5";
			sC2_SYSVER_BASE = "5.5";
			KEY = "md-ug";
		}
	}
}
