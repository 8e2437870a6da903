// Stand-in for the analytics, feedback mail and store rating page: it only prints what it was asked.
using UnityEngine;

public static class AGameUtils
{
	public static void initAnalytics() => Debug.Log("Analytics: init");
	public static void SendFeedbackMail() => Debug.Log("Feedback: mail opened");
	public static void rateUsLink() => Debug.Log("Rating: store page opened");
}
