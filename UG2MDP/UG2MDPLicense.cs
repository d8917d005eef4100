/*
 * Fills the inherited version fields and key string for this converter.
 */
using Gui;

namespace UG2MDP 
{
	public class UG2MDPLicense : License 
	{
		public UG2MDPLicense() 
		{
			sC2_SYSVER = "5.5";
			sC2_SYSVER_BASE = "5.5";
			KEY = "md-ug";
		}
	}
}
