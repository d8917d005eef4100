namespace Gui.Translator
{
	/// <summary>
	/// Direction of a translator. ToMdp comes first, so a form that never sets it translates to MDP.
	/// </summary>
	public enum TranslatorType
	{
		ToMdp,
		FromMdp
	}
}
