// Stand-in for the Google Analytics plug-in: events are written as one log line each, nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Debug.Log("GoogleAnalyticsV4 event: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }
}
