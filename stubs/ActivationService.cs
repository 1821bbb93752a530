// Stand-in for the vendor's activation web service (activate, purchase check, deactivate),
// which can't be reached here: a sign-in and billing service is not rebuilt. It answers -3 for
// an address without @ and 0 otherwise, and never reports a purchase unless a test sets Purchased.
namespace Website_Blocker
{
	public class ActivationService
	{
		/// <summary>
		/// Only a test sets this.
		/// </summary>
		public static bool Purchased = false;

		public int Activate(string email, string password)
		{
			if(email.IndexOf("@") == -1)
			{
				return -3;
			}
			return 0;
		}

		public bool CheckPurchased(string email)
		{
			return Purchased;
		}

		public void Deactivate(string email)
		{
		}
	}
}
