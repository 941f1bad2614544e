// Stand-in for the offer wall ad service that MainScript.launchOfferWall_metaps opens: it says that
// it opened and credits nothing.
using System;

public static class OfferWall {
	public static void Open() {
		Console.WriteLine("offer wall: opened (stand-in, no coins credited)");
	}
}
