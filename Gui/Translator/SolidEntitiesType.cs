namespace Gui.Translator
{
	/// <summary>
	/// How solids are converted; the int value is what the batch file carries.
	/// </summary>
	public enum SolidEntitiesType
	{
		Bodies = 1,
		Faces = 2
	}
}
