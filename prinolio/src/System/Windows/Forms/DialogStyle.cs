namespace System.Windows.Forms
{
	/// <summary>
	/// The style of macro dialog
	/// </summary>
	public enum DialogStyle
	{
		/// <summary>
		/// To display a simple message
		/// </summary>
		Message1 = 0,
		/// <summary>
		/// To display a input-assistent message
		/// </summary>
		Message2 = 1,
		/// <summary>
		/// To select a DIRECTORY or a FILE to save to
		/// </summary>
		Save = 2,
		/// <summary>
		/// To select a DIRECTORY or a FILE to load from
		/// </summary>
		Open = 3,
	}
}
