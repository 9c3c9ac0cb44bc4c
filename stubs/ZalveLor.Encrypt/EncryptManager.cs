// Stand-in for the ZalveLor.Encrypt plug-in that hides the game's strings. By the project's rule the hidden
// strings are not decoded: decode returns the same fixed placeholder, "?", for every argument.
namespace ZalveLor.Encrypt {
	public class EncryptManager {
		static readonly EncryptManager instance = new EncryptManager();

		public static EncryptManager getInstance() {
			return instance;
		}

		public string decode(string text) {
			return "?";
		}
	}//end class EncryptManager
}
