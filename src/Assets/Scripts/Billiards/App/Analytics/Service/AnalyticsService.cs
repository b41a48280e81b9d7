/*
 * Sends analytics payloads to the stats endpoint as fire-and-forget coroutines started on the
 * injected coroutine runner.
 */
using Assets.Scripts.Common.Helpers;
using System.Collections;
using System.Text;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Analytics.Service
{
    public class AnalyticsService
    {
        [Inject]
        public ICoroutineRunner RoutineRunner { get; set; }

        IEnumerator SendAnalyticsEvent(JSON eventData)
        {
            string url = "http://stats.gamestats.example";

            // The JSON text is URL-escaped and sent as a single form field named data; because a
            // body is supplied, WWW issues a POST.
            var stringToEncode = "data=" + WWW.EscapeURL(eventData.Print(false));
            byte[] rawData = Encoding.UTF8.GetBytes(stringToEncode);  
  
            WWW www = new WWW(url, rawData);  
            yield return www;  
        }  

        public void SendEvent(JSON json)
        {
            RoutineRunner.StartCoroutine(SendAnalyticsEvent(json));
        }
    }
}
