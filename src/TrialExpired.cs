namespace Website_Blocker
{
	/// <summary>
	/// Shown at start-up when the trial has expired.
	/// </summary>
	public class TrialExpired : MessageDialog
	{
		public TrialExpired() : base("Your Website-Blocker trial has expired.\nPlease purchase Website-Blocker to keep blocking websites.")
		{
		}
	}
}
