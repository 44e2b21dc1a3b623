// Stand-in for the game's score web service (game server, not rebuilt), in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class ScoreServer
{
    class Row
    {
        public string FaceId;
        public int Money;
        public int Wins;
        public int Losses;
    }

    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, Row> rows = new Dictionary<string, Row>();
    readonly object locker = new object();

    public ScoreServer(int port)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public void Start()
    {
        listener.Start();
        Thread thread = new Thread(Loop);
        thread.IsBackground = true;
        thread.Start();
    }

    public void Stop()
    {
        listener.Close();
    }

    void Loop()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            try { Serve(context); }
            catch (Exception) { }
        }
    }

    void Serve(HttpListenerContext context)
    {
        string answer = null;
        if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/Service/GameScore/GameScore.aspx")
        {
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            lock (locker)
            {
                answer = Answer(HttpUtility.ParseQueryString(body));
            }
        }
        byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "");
        context.Response.StatusCode = answer == null ? 400 : 200;
        context.Response.ContentType = "text/plain; charset=utf-8";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    string Answer(NameValueCollection form)
    {
        string oyun = form["Oyun"] ?? "";
        string level = form["Level"] ?? "";
        string faceId = form["FaceId"] ?? "";
        switch (form["Tip"])
        {
            case "KayitHappy":
                int score, puanTip;
                if (!int.TryParse(form["Score"], out score) || !int.TryParse(form["PuanTip"], out puanTip) || puanTip < 0 || puanTip > 2)
                    return null;
                string key = oyun + "\n" + level + "\n" + faceId;
                Row row;
                if (!rows.TryGetValue(key, out row))
                {
                    row = new Row { FaceId = faceId };
                    rows[key] = row;
                }
                if (puanTip == 0) row.Money = score;
                else if (puanTip == 1) row.Wins = score;
                else row.Losses = score;
                return "OK";
            case "GetTopHappyScore":
                return string.Join("|", Ranked(oyun, level).Take(10).Select(r => r.FaceId + ":" + r.Money + ":" + r.Wins + ":" + r.Losses));
            case "GetUserHappyScore":
                List<Row> list = Ranked(oyun, level);
                int index = list.FindIndex(r => r.FaceId == faceId);
                // Unknown user: "faceId:0:0", since ScoreCode reads Split(':')[2] unchecked and PackMenu's TryParse copes with rank 0.
                if (index < 0) return faceId + ":0:0";
                return faceId + ":" + list[index].Money + ":" + (index + 1);
            default:
                return null;
        }
    }

    List<Row> Ranked(string oyun, string level)
    {
        string prefix = oyun + "\n" + level + "\n";
        return rows.Where(p => p.Key.StartsWith(prefix, StringComparison.Ordinal)).Select(p => p.Value)
            .OrderByDescending(r => r.Money).ThenByDescending(r => r.Wins).ThenBy(r => r.FaceId, StringComparer.Ordinal).ToList();
    }

    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5055;
        ScoreServer server = new ScoreServer(port);
        server.Start();
        Console.WriteLine("ScoreServer listening on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }
}
