// Stand-in for the Java ad plug-in "com.example.googleplayplugin.playads" that AndroidJavaObject reaches:
// an interstitial counts as loaded once it is asked for, and displaying it writes a line.
namespace com.example.googleplayplugin
{
	public class playads
	{
		bool asked;

		public void playintads(string unitId)
		{
			asked = true;
			UnityEngine.Engine.Write("ad: interstitial asked for unit " + unitId);
		}

		public bool isInterstitialLoaded()
		{
			return asked;
		}

		public void displayInterstitial()
		{
			UnityEngine.Engine.Write("ad: interstitial shown");
		}
	}
}
