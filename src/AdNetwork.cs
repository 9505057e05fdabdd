/*
 * Opens the store page and a feedback mail draft through Application.OpenURL; neither keeps state.
 */
using UnityEngine;

public class AdNetwork {

	// Placeholder addresses.
	public static void moreAppsLink ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=PUBLISHER");
	}

	public static void SendFeedbackMail ()
	{
		Application.OpenURL ("mailto:feedback@example.com?subject=Feedback");
	}
}
