/*
 * The conversion state of one file; its name fills the row's status column.
 */
namespace Gui.Utils
{
	public enum EConversionStatus
	{
		NotYetConverted,
		Converting,
		Converted,
		Failed
	}
}
