namespace QuasaVex
{
	/// <summary>
	/// Records that the system colours and settings were read, so the first control created
	/// reads them and later ones reuse them.
	/// </summary>
	public class ColorFunctions
	{
		private static bool m_ColorsLoaded = false;

		public static bool ColorsLoaded
		{
			get { return m_ColorsLoaded; }
		}

		public static void LoadColors()
		{
			m_ColorsLoaded = true;
		}
	}
}
