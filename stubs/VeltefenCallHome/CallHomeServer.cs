// Stand-in for the call-home server of 009_VeltefenTracker, on 127.0.0.1: registers clients,
// checks their request signatures, takes syncs and log uploads, answers version and message
// checks, sends a reach-out window with a sync, and refuses every licence key. Each answer is
// signed with the server's own RSA key.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;

namespace VeltefenCallHome
{
    public class CallHomeServer
    {
        /// <summary>
        /// A registered client: its public key, and what it has sent.
        /// </summary>
        public class Client
        {
            public string ProductID;
            public RsaKeyParameters PublicKey;
            public List<string> Syncs = new List<string>();
            public List<string> Logs = new List<string>();
            public List<string> Keys = new List<string>();
        }

        HttpListener listener;
        Thread thread;
        readonly RsaPrivateCrtKeyParameters key;
        readonly Dictionary<string, string> sessions = new Dictionary<string, string>();

        public Dictionary<string, Client> Clients = new Dictionary<string, Client>();
        /// <summary>Features whose events clients log; sent at registration and with each sync.</summary>
        public List<string> FeatureWhitelist = new List<string>();
        /// <summary>Minutes a newly registered client stays silent; 0 for none.</summary>
        public int MuteMinutes;
        public string LatestVersion = "";
        /// <summary>Waiting messages as "type:text"; a message check hands out the first that fits.</summary>
        public List<string> Messages = new List<string>();
        /// <summary>A reach-out window's "title|text", sent as "2|title|text" (2: show) with the next sync that asks for one (SendReachOut:1).</summary>
        public string ReachOut = "";
        public Action<string> Log = s => { };
        public string Url { get; private set; }

        public CallHomeServer()
        {
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            generator.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(65537), new SecureRandom(), 1024, 25));
            key = (RsaPrivateCrtKeyParameters)generator.GenerateKeyPair().Private;
        }

        /// <summary>
        /// Serves on the given port of 127.0.0.1, or on a free one for 0.
        /// </summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Url = "http://127.0.0.1:" + port + "/kt.req";
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                int status = 200;
                string answer;
                try
                {
                    answer = Answer(context.Request, context.Response, out status);
                }
                catch (Exception ex)
                {
                    Log("error: " + ex.Message);
                    status = 500;
                    answer = "";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        string Answer(HttpListenerRequest request, HttpListenerResponse response, out int status)
        {
            status = 200;
            string path = request.Url.AbsolutePath;
            if (path.EndsWith("/test"))
                return "OK";
            byte[] body;
            using (MemoryStream memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
            if (path.EndsWith("/upload"))
                return Upload(request, body);
            if (!path.EndsWith("/req1"))
            {
                status = 404;
                return "";
            }

            Dictionary<string, string> form = Encoding.ASCII.GetString(body).Split('&')
                .Select(pair => pair.Split(new[] { '=' }, 2)).Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0], pair => Uri.UnescapeDataString(pair[1]));
            string rtype = form["rtype"];
            string reqdata = form["reqdata"];
            if (rtype == "newreg")
                return Register(form);

            Client client;
            if (!form.ContainsKey("clientid") || !Clients.TryGetValue(form["clientid"], out client) || !form.ContainsKey("mcode")
                || !Verify(client.PublicKey, Encoding.UTF8.GetBytes(rtype + form["productid"] + form["clientid"] + form["timestamp"] + form["fingerprint"] + form["sdkversion"] + reqdata), form["mcode"]))
            {
                Log(rtype + ": unknown client or bad signature, refused");
                status = 403;
                return "";
            }

            string clientID = form["clientid"];
            switch (rtype)
            {
                case "sync":
                    client.Syncs.Add(reqdata);
                    string session = Guid.NewGuid().ToString("N");
                    lock (sessions)
                        sessions[session] = clientID;
                    response.AppendCookie(new Cookie("tbsession", session, "/", "127.0.0.1"));
                    Log("sync from client " + clientID + ": " + reqdata.Replace("\n", " "));
                    string reachOut = "";
                    if (ReachOut != "" && reqdata.Contains("SendReachOut:1"))
                    {
                        reachOut = "\n\n****REACHOUT\n2|" + ReachOut;
                        ReachOut = "";
                    }
                    return Sign(Url + "/upload\n\n****CONFIG\nftwhitelist:" + String.Join(";", FeatureWhitelist) + reachOut);
                case "keycheck":
                case "keychange":
                    Pkcs1Encoding rsa = new Pkcs1Encoding(new RsaEngine());
                    rsa.Init(false, key);
                    byte[] block = Convert.FromBase64String(reqdata);
                    string licenceKey = Encoding.UTF8.GetString(rsa.ProcessBlock(block, 0, block.Length));
                    client.Keys.Add(licenceKey);
                    Log(rtype + " from client " + clientID + ": key " + licenceKey + " refused");
                    // whitelisted, expired, blacklisted, activated: never a valid key.
                    return Sign("0\n0\n0\n0");
                case "vercheck":
                    string version = reqdata.Split('\n').First(line => line.StartsWith("PRODVERSION:")).Substring(12);
                    Version have, latest;
                    bool newer = Version.TryParse(version, out have) && Version.TryParse(LatestVersion, out latest) ? latest > have : LatestVersion != "" && LatestVersion != version;
                    Log("vercheck from client " + clientID + ": " + version + (newer ? " -> " + LatestVersion : " is the latest"));
                    if (!newer)
                        return Sign("1");
                    return Sign("0\n" + LatestVersion + "\n" + LatestVersion + "\n" + Url + "/download/" + LatestVersion + "\n" + Url + "/changelog/" + LatestVersion);
                case "msgcheck":
                    lock (Messages)
                    {
                        List<string> fitting = Messages.Where(m => reqdata == "0" || m.StartsWith(reqdata + ":")).ToList();
                        Log("msgcheck from client " + clientID + ": " + fitting.Count + " message(s)");
                        if (fitting.Count == 0)
                            return Sign("0\n");
                        Messages.Remove(fitting[0]);
                        return Sign(fitting.Count + "\n" + fitting[0]);
                    }
                case "uninst":
                    Clients.Remove(clientID);
                    Log("client " + clientID + " uninstalled");
                    return Sign("");
            }
            status = 404;
            return "";
        }

        string Register(Dictionary<string, string> form)
        {
            Client client = new Client();
            client.ProductID = form["productid"];
            client.PublicKey = new RsaKeyParameters(false, new BigInteger(1, Convert.FromBase64String(form["pubkey"])), BigInteger.ValueOf(65537));
            string clientID = (Clients.Count + 1).ToString();
            Clients[clientID] = client;
            Log("newreg for product " + client.ProductID + ": client " + clientID);
            StringBuilder answer = new StringBuilder();
            answer.Append("clientid:" + clientID + "\n");
            answer.Append("serverkey:" + Convert.ToBase64String(key.Modulus.ToByteArrayUnsigned()) + "\n");
            answer.Append("ftwhitelist:" + String.Join(";", FeatureWhitelist));
            if (MuteMinutes > 0)
                answer.Append("\nmute:" + MuteMinutes);
            return Sign(answer.ToString());
        }

        /// <summary>
        /// The second request of a sync: the gzip log and its signature, for the session of the
        /// sync's cookie.
        /// </summary>
        string Upload(HttpListenerRequest request, byte[] body)
        {
            Cookie cookie = request.Cookies["tbsession"];
            string clientID = null;
            lock (sessions)
                if (cookie == null || !sessions.TryGetValue(cookie.Value, out clientID))
                    return "rejected";
            string boundary = "--" + request.ContentType.Substring(request.ContentType.IndexOf("boundary=") + 9);
            byte[] auth = Part(body, boundary, "auth");
            byte[] logData = Part(body, boundary, "logdata");
            Client client = Clients[clientID];
            if (auth == null || logData == null || !Verify(client.PublicKey, logData, Encoding.ASCII.GetString(auth)))
            {
                Log("upload from client " + clientID + ": bad signature, rejected");
                return "rejected";
            }
            using (StreamReader reader = new StreamReader(new GZipStream(new MemoryStream(logData), CompressionMode.Decompress)))
                client.Logs.Add(reader.ReadToEnd());
            Log("log from client " + clientID + ":\n" + client.Logs.Last().TrimEnd());
            return "accepted";
        }

        /// <summary>
        /// The content of the multipart field of the given name.
        /// </summary>
        static byte[] Part(byte[] body, string boundary, string name)
        {
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(body);
            int start = text.IndexOf("name=\"" + name + "\"");
            if (start < 0)
                return null;
            start = text.IndexOf("\r\n\r\n", start) + 4;
            int end = text.IndexOf("\r\n" + boundary, start);
            return body.Skip(start).Take(end - start).ToArray();
        }

        static bool Verify(RsaKeyParameters publicKey, byte[] data, string signature)
        {
            try
            {
                ISigner signer = SignerUtilities.GetSigner("SHA256withRSA");
                signer.Init(false, publicKey);
                signer.BlockUpdate(data, 0, data.Length);
                return signer.VerifySignature(Convert.FromBase64String(signature));
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// The answer followed by a line with its SHA256withRSA signature.
        /// </summary>
        string Sign(string answer)
        {
            ISigner signer = SignerUtilities.GetSigner("SHA256withRSA");
            signer.Init(true, key);
            byte[] data = Encoding.UTF8.GetBytes(answer);
            signer.BlockUpdate(data, 0, data.Length);
            return answer + "\n" + Convert.ToBase64String(signer.GenerateSignature());
        }
    }
}
