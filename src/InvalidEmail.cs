namespace Website_Blocker
{
	/// <summary>
	/// Shown when the activation service finds the email address not valid.
	/// </summary>
	public class InvalidEmail : MessageDialog
	{
		public InvalidEmail() : base("The email address you entered is not valid.\nPlease check it and try again.")
		{
		}
	}
}
