// Stand-in for Unity's WWW and WWWForm: posts the form for real, in the background.
// Env WWW_HOST (host:port) replaces the host of every URL, so the game's score URLs reach a local server.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;

        public WWW(string url, WWWForm form)
        {
            string host = Environment.GetEnvironmentVariable("WWW_HOST");
            if (!string.IsNullOrEmpty(host))
            {
                Uri u = new Uri(url);
                url = u.Scheme + "://" + host + u.PathAndQuery;
            }
            task = Task.Run(async () =>
            {
                try
                {
                    // A request gives up after 10 seconds and reports the exception message as
                    // error, whereas Unity's WWW has no timeout of its own.
                    HttpResponseMessage r = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                    text = await r.Content.ReadAsStringAsync();
                    if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception e) { error = e.Message; }
            });
        }

        public bool isDone { get { return task.IsCompleted; } }
        public string error { get; private set; }
        public string text { get; private set; } = string.Empty;
        internal void Wait() { task.Wait(); }
    }
}
