// Stand-in for the Google Analytics plug-in: a hit is printed, not sent.
using System;

public class GoogleAnalytics
{
    public static readonly GoogleAnalytics Client = new GoogleAnalytics();

    public void SendEventHit(string eventCategory, string eventAction, string eventLabel, long value, bool nonInteraction)
    {
        Console.WriteLine("[Analytics] " + eventCategory + "/" + eventAction + "/" + eventLabel + " " + value);
    }
}
