// Stand-in for the store's web servers (the api/img hosts of NetPath.cs): its sign-in, purchase
// lists, one book's info, OTP check, covers, encrypted EPUB files, version check, open-book log
// and ads. It listens on 127.0.0.1 only; the reader reaches it through http_proxy, so requests
// arrive with the store's absolute URLs and are answered by their page name.
// Purchases and OTPs exist only when recorded by this program's own "buy" and "otp" commands.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using BriviVik.Libs.Allebex.DRM;
using BriviVik.Mgmt;
using Newtonsoft.Json.Linq;

namespace StoreServer
{
    class Purchase
    {
        public string User, BookNo, BuyDate, RentalUntil;
    }

    static class Program
    {
        const string CoverUrlBase = "http://img2.novelshop.example/cover/";
        static string DataDir, StateDir;

        static int Main(string[] args)
        {
            var opt = new Dictionary<string, string>();
            for (int i = 1; i + 1 < args.Length; i += 2)
                opt[args[i].TrimStart('-')] = args[i + 1];
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            DataDir = Get(opt, "data", "STORE_DATA", Path.Combine(exeDir, "data"));
            StateDir = Get(opt, "state", "STORE_STATE", Path.Combine(exeDir, "state"));
            Directory.CreateDirectory(StateDir);

            string cmd = args.Length > 0 ? args[0] : "";
            if (cmd == "serve")
                return Serve(int.Parse(Get(opt, "port", "STORE_PORT", "8765")));
            if ((cmd == "buy" || cmd == "otp") && opt.ContainsKey("user") && opt.ContainsKey("book"))
            {
                JObject book = Books().FirstOrDefault(b => (string)b["bookNo"] == opt["book"] || (string)b["bookCode"] == opt["book"]);
                if (FindUser(opt["user"]) == null || book == null)
                {
                    Console.Error.WriteLine("unknown user or book");
                    return 1;
                }
                if (cmd == "buy")
                {
                    string until = opt.ContainsKey("rental-until") ? DateTime.ParseExact(opt["rental-until"], "yyyy-MM-dd", null).ToString("yyyy-MM-dd") : "";
                    AppendLine("purchases.txt", opt["user"], (string)book["bookNo"], DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), until);
                }
                else if (opt.ContainsKey("otp"))
                    AppendLine("otps.txt", opt["user"], (string)book["bookNo"], opt["otp"]);
                else
                    return Usage();
                return 0;
            }
            return Usage();
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: StoreServer serve [--port N] | buy --user U --book B [--rental-until yyyy-MM-dd] | otp --user U --book B --otp O\n" +
                "       common options: --data DIR (users, books, versions, ads)  --state DIR (purchases, OTPs, logs, built files)");
            return 2;
        }

        static string Get(Dictionary<string, string> opt, string name, string env, string def)
        {
            string v;
            if (opt.TryGetValue(name, out v)) return v;
            return Environment.GetEnvironmentVariable(env) ?? def;
        }

        //---------------------------------------------------------------- data

        static IEnumerable<string[]> Lines(string path)
        {
            if (!File.Exists(path)) return new string[0][];
            return File.ReadAllLines(path, Encoding.UTF8).Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split('\t'));
        }

        static void AppendLine(string stateFile, params string[] fields)
        {
            File.AppendAllText(Path.Combine(StateDir, stateFile), string.Join("\t", fields) + "\n", new UTF8Encoding(false));
        }

        // users.txt: id, password, role ("editor" may use the internal test edition's pages)
        static string[] FindUser(string id)
        {
            return Lines(Path.Combine(DataDir, "users.txt")).FirstOrDefault(u => u[0] == id);
        }

        static List<JObject> Books()
        {
            return JArray.Parse(File.ReadAllText(Path.Combine(DataDir, "books.json"), Encoding.UTF8)).Cast<JObject>().ToList();
        }

        // The last record of a user and a book wins, so a book bought again replaces the old rental.
        static List<Purchase> Purchases(string user)
        {
            var found = new Dictionary<string, Purchase>();
            foreach (string[] p in Lines(Path.Combine(StateDir, "purchases.txt")))
                if (p[0] == user)
                    found[p[1]] = new Purchase { User = p[0], BookNo = p[1], BuyDate = p[2], RentalUntil = p.Length > 3 ? p[3] : "" };
            return found.Values.ToList();
        }

        //---------------------------------------------------------------- book files

        static string SourceFolder(string bookCode)
        {
            return Path.Combine(DataDir, "books", bookCode);
        }

        // The book's file password: made once per book when its file is first built.
        static string FilePassword(string bookCode)
        {
            string keyPath = Path.Combine(StateDir, "files", bookCode + ".key");
            if (!File.Exists(keyPath)) BuildFile(bookCode);
            return File.ReadAllText(keyPath);
        }

        // Zips the source folder into an EPUB (mimetype first and stored) and encrypts it as the
        // client's Calrorex.DecryptFile reads it: AES-CBC, key = UTF-8 bytes of the password, IV 0.
        static string BuildFile(string bookCode)
        {
            string dir = Path.Combine(StateDir, "files");
            string epubPath = Path.Combine(dir, bookCode + ".epub"), keyPath = Path.Combine(dir, bookCode + ".key");
            if (File.Exists(epubPath) && File.Exists(keyPath)) return epubPath;
            Directory.CreateDirectory(dir);

            string src = SourceFolder(bookCode);
            var zipped = new MemoryStream();
            using (var zip = new ZipArchive(zipped, ZipArchiveMode.Create, true))
            {
                zip.CreateEntryFromFile(Path.Combine(src, "mimetype"), "mimetype", CompressionLevel.NoCompression);
                foreach (string f in Directory.GetFiles(src, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    string name = f.Substring(src.Length + 1).Replace('\\', '/');
                    if (name != "mimetype") zip.CreateEntryFromFile(f, name);
                }
            }

            var rnd = new byte[24];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(rnd);
            string password = Convert.ToBase64String(rnd);

            using (var aes = new RijndaelManaged { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7, KeySize = 256, BlockSize = 128 })
            using (ICryptoTransform enc = aes.CreateEncryptor(Encoding.UTF8.GetBytes(password), new byte[16]))
            {
                byte[] plain = zipped.ToArray();
                File.WriteAllBytes(epubPath, enc.TransformFinalBlock(plain, 0, plain.Length));
            }
            File.WriteAllText(keyPath, password);
            return epubPath;
        }

        // keyValue: the file password encrypted with the buying user's rights key, as the client
        // decrypts it (Calrorex.getRightsKey + Decrypt). The client reads it as plain Base64.
        static string KeyValue(string bookCode, string user)
        {
            string rightsKey = Calrorex.getRightsKey("", EmBookFileType.EPUB, user);
            return Calrorex.Encrypt(FilePassword(bookCode), rightsKey).Replace("roman", "+");
        }

        //---------------------------------------------------------------- server

        // A plain HTTP/1.1 server on 127.0.0.1 (Mono's HttpListener refuses requests whose host is
        // not its own, and the proxied requests name the store's hosts): one request a connection.
        static int Serve(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("StoreServer listening on 127.0.0.1:" + port);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream net = client.GetStream();
                    Reply reply;
                    try
                    {
                        var head = new List<byte>();
                        while (head.Count < 4 || head[head.Count - 4] != '\r' || head[head.Count - 3] != '\n' || head[head.Count - 2] != '\r' || head[head.Count - 1] != '\n')
                        {
                            int c = net.ReadByte();
                            if (c < 0) throw new IOException("connection closed");
                            head.Add((byte)c);
                        }
                        string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        string[] first = lines[0].Split(' ');
                        var headers = lines.Skip(1).Select(l => l.Split(new[] { ':' }, 2)).ToDictionary(h => h[0].Trim().ToLowerInvariant(), h => h.Length > 1 ? h[1].Trim() : "");
                        string v;
                        if (headers.TryGetValue("expect", out v) && v.ToLowerInvariant() == "100-continue")
                            net.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"), 0, 25);
                        var body = new byte[headers.TryGetValue("content-length", out v) ? int.Parse(v) : 0];
                        for (int got = 0, n; got < body.Length; got += n)
                            if ((n = net.Read(body, got, body.Length - got)) <= 0) throw new IOException("connection closed");
                        Uri url = first[1].StartsWith("/") ? new Uri("http://" + (headers.TryGetValue("host", out v) ? v : "localhost") + first[1]) : new Uri(first[1]);
                        Console.WriteLine(first[0] + " " + url);
                        reply = Handle(first[0], url, Encoding.UTF8.GetString(body));
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e.Message);
                        reply = new Reply { Status = "500 Internal Server Error" };
                    }
                    byte[] data = reply.Body ?? new byte[0];
                    byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 " + reply.Status + "\r\nContent-Type: " + reply.Type + "\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
                    try
                    {
                        net.Write(header, 0, header.Length);
                        net.Write(data, 0, data.Length);
                    }
                    catch (IOException) { }
                }
            }
        }

        class Reply
        {
            public string Status = "200 OK", Type = "text/plain";
            public byte[] Body;
        }

        static Reply Handle(string method, Uri url, string body)
        {
            string path = url.AbsolutePath;
            string page = path.Substring(path.LastIndexOf('/') + 1);
            NameValueCollection q = HttpUtility.ParseQueryString(method == "POST" ? body : url.Query);
            // Parameters come as Calrorex.Encrypt(value, seed key), with "+" written as "roman".
            Func<string, string> P = name => string.IsNullOrEmpty(q[name]) ? "" : Calrorex.Decrypt(q[name].Replace("roman", "+"), Calrorex.getSeedKey());

            string code = Path.GetFileNameWithoutExtension(page);
            if (path.StartsWith("/epubfile/") && page.EndsWith(".epub") && File.Exists(Path.Combine(SourceFolder(code), "mimetype")))
                return new Reply { Type = "application/epub+zip", Body = File.ReadAllBytes(BuildFile(code)) };
            if (path.StartsWith("/cover/") && page.EndsWith(".png") && File.Exists(Path.Combine(SourceFolder(code), "OEBPS", "cover.png")))
                return new Reply { Type = "image/png", Body = File.ReadAllBytes(Path.Combine(SourceFolder(code), "OEBPS", "cover.png")) };
            if (path.StartsWith("/app/") && page == "BriviVikSetup.exe")
                return new Reply { Type = "application/octet-stream", Body = File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(typeof(Reply).Assembly.Location), page)) };
            if (page == "updateChkWindows.aspx")
                return Json(JObject.Parse(File.ReadAllText(Path.Combine(DataDir, "version.json"), Encoding.UTF8)));
            if (page == "loginChk.aspx")
            {
                string[] user = FindUser(P("ID"));
                return Json(new JObject { ["userChkResult"] = user != null && user[1] == P("PWD") ? "Y" : "N" });
            }
            if (page == "newMyList.aspx")
                return Json(BuyList(P("ID"), P("Sort"), P("ShowSet"), P("SearchData"), int.Parse(P("startNum")), int.Parse(P("endNum"))));
            if (page == "getOneEbook.aspx" || page == "ebookOTP.aspx")
                return Json(OneBook(P("ID"), P("BookCode"), page == "ebookOTP.aspx" ? P("OTP") : null));
            if (page == "getOneEbookEditor.aspx")
                return Json(EditorBook(P("ID"), P("BookCode")));
            if (page == "ebookChk.aspx")
                return Json(EditorList(P("ID"), P("searchText"), int.Parse(P("pageNum")), int.Parse(P("pageSize"))));
            if (page == "ebookViewCheck.aspx")
            {
                string id = P("ID"), bookNo = P("bookNo");
                AppendLine("openlog.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), id, bookNo);
                return Json(new JObject { ["chkResult"] = Purchases(id).Any(p => p.BookNo == bookNo) ? "Y" : "N" });
            }
            if (page == "ebookAD.aspx")
                return Json(JObject.Parse(File.ReadAllText(Path.Combine(DataDir, "ad.json"), Encoding.UTF8)));
            return new Reply { Status = "404 Not Found" };
        }

        static Reply Json(JObject json)
        {
            return new Reply { Type = "application/json; charset=utf-8", Body = Encoding.UTF8.GetBytes(json.ToString(Newtonsoft.Json.Formatting.None)) };
        }

        static JObject BookJson(JObject b, Purchase p, string keyValue)
        {
            return new JObject
            {
                ["imageUrl"] = CoverUrlBase + b["bookCode"] + ".png",
                ["bookNo"] = b["bookNo"],
                ["bookName"] = b["bookName"],
                ["bookWriter"] = b["bookWriter"],
                ["publishCompany"] = b["publishCompany"],
                ["bookCode"] = b["bookCode"],
                ["bookContent"] = HttpUtility.UrlEncode((string)b["bookContent"], Encoding.UTF8),
                ["buyDate"] = p == null ? "" : p.BuyDate,
                ["isRental"] = p != null && p.RentalUntil != "" ? "Y" : "N",
                ["rentalEndDate"] = p == null ? "" : p.RentalUntil,
                ["keyValue"] = keyValue,
                ["isExEbook"] = b["isExEbook"],
            };
        }

        // The purchased list, one page of it: ShowSet filters own/rental, SearchData matches title
        // or writer, Sort orders by purchase date (newest first), writer or title. All goods here
        // are single volumes, so the bundling Style changes nothing.
        static JObject BuyList(string id, string sort, string showSet, string search, int startNum, int endNum)
        {
            List<JObject> books = Books();
            var rows = Purchases(id).Select(p => new { p, b = books.FirstOrDefault(b => (string)b["bookNo"] == p.BookNo) }).Where(r => r.b != null);
            if (showSet == EnumConverter.getName_EmBuyType((int)EmBuyType.Own))
                rows = rows.Where(r => r.p.RentalUntil == "");
            else if (showSet == EnumConverter.getName_EmBuyType((int)EmBuyType.Lending))
                rows = rows.Where(r => r.p.RentalUntil != "");
            if (search != "")
                rows = rows.Where(r => ((string)r.b["bookName"]).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0
                                    || ((string)r.b["bookWriter"]).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0);
            if (sort == EnumConverter.getName_EmBookSort((int)EmBookSort.Author))
                rows = rows.OrderBy(r => (string)r.b["bookWriter"], StringComparer.Ordinal);
            else if (sort == EnumConverter.getName_EmBookSort((int)EmBookSort.Title))
                rows = rows.OrderBy(r => (string)r.b["bookName"], StringComparer.Ordinal);
            else
                rows = rows.OrderByDescending(r => r.p.BuyDate, StringComparer.Ordinal);
            var all = rows.ToList();
            var pageRows = all.Skip(Math.Max(startNum, 1) - 1).Take(Math.Max(endNum - Math.Max(startNum, 1) + 1, 0)).ToList();
            return new JObject
            {
                ["TotalCount"] = all.Count.ToString(),
                ["CurrentPageCount"] = pageRows.Count.ToString(),
                ["LastNum"] = (Math.Max(startNum, 1) - 1 + pageRows.Count).ToString(),
                ["books"] = new JArray(pageRows.Select(r => BookJson(r.b, r.p, KeyValue((string)r.b["bookCode"], id)))),
            };
        }

        // One purchased book; a rental past its end date (to 23:59 of that day) counts as not
        // bought. With an OTP (the web store's "open in the PC reader" link) the OTP must have
        // been issued for this user and book; it is used up by the answer.
        static JObject OneBook(string id, string bookCode, string otp)
        {
            JObject b = Books().FirstOrDefault(x => (string)x["bookCode"] == bookCode);
            Purchase p = b == null ? null : Purchases(id).FirstOrDefault(x => x.BookNo == (string)b["bookNo"]);
            if (p != null && p.RentalUntil != "" && DateTime.ParseExact(p.RentalUntil, "yyyy-MM-dd", null).AddDays(1) <= DateTime.Now)
                p = null;
            if (p != null && otp != null)
            {
                string otpPath = Path.Combine(StateDir, "otps.txt");
                var otps = Lines(otpPath).ToList();
                int at = otps.FindIndex(o => o[0] == id && o[1] == p.BookNo && o.Length > 2 && o[2] == otp);
                if (at < 0)
                    p = null;
                else
                {
                    otps.RemoveAt(at);
                    File.WriteAllLines(otpPath, otps.Select(o => string.Join("\t", o)), new UTF8Encoding(false));
                }
            }
            var arr = new JArray();
            if (p != null) arr.Add(BookJson(b, p, KeyValue(bookCode, id)));
            return new JObject { ["dataConfirm"] = p != null ? "Y" : "N", ["TotalCount"] = arr.Count.ToString(), ["book"] = arr };
        }

        static bool IsEditor(string id)
        {
            string[] user = FindUser(id);
            return user != null && user.Length > 2 && user[2] == "editor";
        }

        // Internal test edition (editors): any book of the catalogue, keyed by the editor's rights key.
        static JObject EditorBook(string id, string bookCode)
        {
            JObject b = IsEditor(id) ? Books().FirstOrDefault(x => (string)x["bookCode"] == bookCode) : null;
            bool hasFile = b != null && File.Exists(Path.Combine(SourceFolder(bookCode), "mimetype"));
            var arr = new JArray();
            if (b != null) arr.Add(BookJson(b, null, hasFile ? KeyValue(bookCode, id) : ""));
            return new JObject { ["dataConfirm"] = hasFile ? "Y" : "N", ["book"] = arr };
        }

        // Internal test edition's list: the catalogue page by page; keyValue is the file password itself.
        static JObject EditorList(string id, string search, int pageNum, int pageSize)
        {
            var all = IsEditor(id) ? Books().Where(b => search == "" || ((string)b["bookName"]).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0).ToList() : new List<JObject>();
            var pageBooks = all.Skip((Math.Max(pageNum, 1) - 1) * pageSize).Take(pageSize).ToList();
            return new JObject
            {
                ["totalCount"] = all.Count.ToString(),
                ["currentPageCount"] = pageBooks.Count.ToString(),
                ["books"] = new JArray(pageBooks.Select(b => new JObject
                {
                    ["imageURL"] = CoverUrlBase + b["bookCode"] + ".png",
                    ["bookName"] = b["bookName"],
                    ["bookWriter"] = b["bookWriter"],
                    ["publishCompany"] = b["publishCompany"],
                    ["bookCode"] = b["bookCode"],
                    ["keyValue"] = File.Exists(Path.Combine(SourceFolder((string)b["bookCode"]), "mimetype")) ? FilePassword((string)b["bookCode"]) : "",
                })),
            };
        }
    }
}
