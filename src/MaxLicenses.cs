namespace Website_Blocker
{
	/// <summary>
	/// Shown when the activation service finds no licenses left for the email address.
	/// </summary>
	public class MaxLicenses : MessageDialog
	{
		public MaxLicenses() : base("This email address has reached its maximum number of licenses.")
		{
		}
	}
}
