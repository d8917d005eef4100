/*
 * Default settings for a new parameter set. SolidEntities is a boxed int and every other option is
 * the string "True" or "False", matching the casts and string comparisons in the option dialog's
 * state setters.
 */
using System;
using Gui.Translator;

namespace UG2MDP 
{
	/// <summary>
	/// UG2MDPParameter の概要の説明です。
	/// </summary>
	[Serializable]
	public class UG2MDPParameter : Parameter 
	{
		public UG2MDPParameter( string name ) : base( name ) 
		{
			//ソリッドボディオプション（設定ファイル）
			Parameters.Add("SolidEntities", (int)SolidEntitiesType.Bodies);
			//部分カラー変換オプション
			Parameters.Add("PartialColorConversion", "False");
			Parameters.Add("SplitCyclicSurface", "False");
			Parameters.Add("ConvertSpaceEPolyline", "False");
			Parameters.Add("InvisibleLayers", "False");
			Parameters.Add("BlankedEntities", "False");
			// The only option that defaults to True.
			Parameters.Add("ToSpaceEBlankEntity", "True");
			Parameters.Add("Resurface", "False");
			Parameters.Add("ConvertIndependentCurves", "False");
			Parameters.Add("ValidationAfterConversion", "False");
		}
	}
}
