// Stand-in for the Facebook invite service: no sign-in and no network; it counts the invites.
namespace Rooster {
	public class RoosterFacebookManager : SingletonGame<RoosterFacebookManager> {
		public int invites;

		public void InviteFB() {
			invites++;
		}
	}
}
