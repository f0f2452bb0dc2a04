namespace cs_net_lib
{
	public static class Misc
	{
		/// <summary>
		/// Reads an advanced option of the host. The value is left as it is when the option is not
		/// set.
		/// </summary>
		public static bool GetTeklaAdvancedOption(string name, ref string value)
		{
			return Tekla.Structures.AdvancedOptions.Get(name, ref value);
		}
	}
}
