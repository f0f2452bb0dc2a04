namespace cs_net_lib
{
	public static class Constants
	{
		/// <summary>
		/// The value written to clear a user-defined attribute; it reads back as empty.
		/// </summary>
		public const string DEF_STR = "";

		/// <summary>
		/// The program's own version, as shown on the form.
		/// </summary>
		public static string GetProtectedVersion()
		{
			return typeof(Constants).Assembly.GetName().Version.ToString();
		}
	}
}
