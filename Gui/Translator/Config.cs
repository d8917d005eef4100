using System;

namespace Gui.Translator
{
	/// <summary>
	/// The switches of the File and Display menus, saved with the settings.
	/// </summary>
	[Serializable]
	public class Config
	{
		public bool LogFile = true;
		public bool Message = false;
		public bool SimpleWin = false;
	}
}
