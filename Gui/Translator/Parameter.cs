using System;
using System.Collections;

namespace Gui.Translator
{
	/// <summary>
	/// A named set of conversion options, keyed by option name.
	/// </summary>
	[Serializable]
	public class Parameter
	{
		public string ParameterName;
		public Hashtable Parameters = new Hashtable();

		public Parameter(string name)
		{
			ParameterName = name;
		}
	}
}
