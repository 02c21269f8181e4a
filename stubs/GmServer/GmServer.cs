// Stand-in for the game's server: accounts are kept in memory only, and no payment ever reaches it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

namespace GmServer
{
    public static class Server
    {
        private class Account
        {
            public bool LoggedIn;
            public DateTime DailyChargeDate;
            public Dictionary<string, DateTime> CardEnds = new Dictionary<string, DateTime>();
        }

        private static readonly object Lock = new object();
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        private static int nextAccountId = 10001;
        private static int nextOrder = 1;
        private static readonly string[] Methods = { "Login", "ChargeRequest", "ChargeVerify", "getCardReward", "ChargeGetReward" };

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8989;
            Start(port);
            Console.WriteLine("GmServer listening on http://127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Serve(context));
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private static void Serve(HttpListenerContext context)
        {
            Dictionary<string, object> reply = new Dictionary<string, object>();
            try
            {
                string url = Uri.UnescapeDataString(context.Request.RawUrl);
                int at = url.IndexOf("/gm_server/dataserver", StringComparison.Ordinal);
                string json = url.Substring(at + "/gm_server/dataserver".Length).Trim();
                string method;
                string[] parts;
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    JsonElement root = doc.RootElement;
                    reply["id"] = root.GetProperty("id").Clone();
                    method = root.GetProperty("method").GetString();
                    parts = root.GetProperty("params").GetString().Split('$');
                }
                lock (Lock)
                {
                    Handle(method, parts, reply);
                }
            }
            catch (Exception)
            {
                reply["id"] = 0;
                reply["error"] = Error("请求格式错误");
            }
            byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply, Options));
            try
            {
                context.Response.StatusCode = 200;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.Close(body, true);
            }
            catch (Exception)
            {
                // The client went away or the listener stopped: nothing to answer.
            }
        }

        private static void Handle(string method, string[] parts, Dictionary<string, object> reply)
        {
            string id = parts.Length > 1 ? parts[1] : "";
            string arg = parts.Length > 2 ? parts[2] : "";
            if (method == "CreateAccount")
            {
                string newId = (nextAccountId++).ToString();
                Accounts[newId] = new Account();
                reply["result"] = newId;
                return;
            }
            if (Array.IndexOf(Methods, method) < 0)
            {
                reply["error"] = Error("未知方法");
                return;
            }
            Account account;
            if (!Accounts.TryGetValue(id, out account))
            {
                reply["error"] = Error("账号不存在");
                return;
            }
            Dictionary<string, object> result = new Dictionary<string, object>();
            if (method == "Login")
            {
                List<Dictionary<string, object>> cards = new List<Dictionary<string, object>>();
                foreach (KeyValuePair<string, DateTime> card in account.CardEnds)
                {
                    int days = DaysLeft(account, card.Key);
                    if (days > 0)
                    {
                        cards.Add(new Dictionary<string, object> { { "id", card.Key }, { "days", days } });
                    }
                }
                result["month_card"] = cards.Count > 0 ? JsonSerializer.Serialize(cards, Options) : "";
                result["is_first"] = !account.LoggedIn;
                result["can_daily_charge"] = account.DailyChargeDate != DateTime.Today;
                account.LoggedIn = true;
            }
            else if (method == "ChargeRequest")
            {
                result["order"] = id + "_" + nextOrder++;
            }
            else if (method == "ChargeVerify")
            {
                result["paid"] = false;
            }
            else if (method == "getCardReward")
            {
                result["id"] = arg;
                result["days"] = DaysLeft(account, arg);
            }
            else
            {
                long num;
                long.TryParse(parts.Length > 3 ? parts[3] : "", out num);
                if (arg == "7" || arg == "8")
                {
                    DateTime start = DaysLeft(account, arg) > 0 ? account.CardEnds[arg] : DateTime.Today;
                    account.CardEnds[arg] = start.AddDays(30);
                }
                else if (arg == "1")
                {
                    account.DailyChargeDate = DateTime.Today;
                }
                result["id"] = arg;
                result["num"] = num;
            }
            reply["result"] = result;
        }

        private static int DaysLeft(Account account, string cardId)
        {
            DateTime end;
            return account.CardEnds.TryGetValue(cardId, out end) ? Math.Max(0, (end - DateTime.Today).Days) : 0;
        }

        private static Dictionary<string, string> Error(string message)
        {
            return new Dictionary<string, string> { { "message", message } };
        }
    }
}
