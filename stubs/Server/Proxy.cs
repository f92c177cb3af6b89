// Stand-in for every server the program calls. It listens on 127.0.0.1 as an HTTP proxy: the
// program reaches it through http_proxy, plain requests arrive with their full address and https
// ones as CONNECT, answered with TLS under a throw-away certificate made by start.sh. Each request
// is answered by the host it names: the vendor's account and update server (Vendor.cs) or the
// marketplace (Market.cs); any other host gets 404.
// Usage: StandInServer.exe PORT(0: any free one) DATA_DIR CERT.pfx CATALOGUE.json [RELEASE_DIR RELEASE_VERSION]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;

namespace StandInServer
{
    class Reply
    {
        public int Status = 200;
        public string ContentType = "text/html; charset=utf-8";
        public byte[] Body;

        public static Reply Text(string text, string contentType = "text/html; charset=utf-8")
        {
            return new Reply { ContentType = contentType, Body = Encoding.UTF8.GetBytes(text) };
        }

        public static Reply Error(int status)
        {
            return new Reply { Status = status, Body = Encoding.UTF8.GetBytes(status + " stand-in") };
        }
    }

    static class Proxy
    {
        static X509Certificate2 certificate;
        static Vendor vendor;
        static Market market;

        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            certificate = new X509Certificate2(args[2], "standin");
            vendor = new Vendor(args[1], args.Length > 5 ? args[4] : null, args.Length > 5 ? args[5] : null);
            market = new Market(args[3]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("stand-in listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    Stream stream = client.GetStream();
                    // Only the request line is used: the headers are read past, and a request body
                    // is never read, so a POST's form data never reaches Answer. A real HTTP
                    // server reads the body that Content-Length announces.
                    string[] line = ReadHead(stream)[0].Split(' ');
                    Uri uri;
                    if (line[0] == "CONNECT")
                    {
                        Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
                        SslStream ssl = new SslStream(stream);
                        ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                        stream = ssl;
                        uri = new Uri("https://" + line[1].Split(':')[0] + ReadHead(stream)[0].Split(' ')[1]);
                    }
                    else
                    {
                        uri = new Uri(line[1]);
                    }
                    Reply reply = Answer(uri);
                    Write(stream, "HTTP/1.1 " + reply.Status + " " + (reply.Status == 200 ? "OK" : "Error") + "\r\nContent-Type: " + reply.ContentType
                        + "\r\nContent-Length: " + reply.Body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(reply.Body, 0, reply.Body.Length);
                    stream.Flush();
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }

        static Reply Answer(Uri uri)
        {
            var query = HttpUtility.ParseQueryString(uri.Query, Encoding.UTF8);
            Console.WriteLine(uri.Host + uri.AbsolutePath);
            if (uri.Host == Vendor.Host)
                return vendor.Answer(Uri.UnescapeDataString(uri.AbsolutePath), query);
            return market.Answer(uri.Host, uri.AbsolutePath, query);
        }

        /// <summary>The request line and headers, up to the blank line.</summary>
        static string[] ReadHead(Stream stream)
        {
            List<byte> bytes = new List<byte>();
            while (bytes.Count < 4 || bytes[bytes.Count - 1] != '\n' || bytes[bytes.Count - 3] != '\n')
            {
                int b = stream.ReadByte();
                if (b < 0)
                    throw new IOException("connection closed");
                bytes.Add((byte)b);
            }
            return Encoding.UTF8.GetString(bytes.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
