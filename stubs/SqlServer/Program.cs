// Stand-in for SQL Server, used because SQL Server cannot be had on this machine.
// It speaks enough TDS for Mono's System.Data.SqlClient, parses T-SQL with ScriptDom and keeps
// each database as one SQLite file. See README.md in this folder.
using System.Net;
using System.Net.Sockets;

namespace SqlServerStub;

public static class Program
{
    public static int Main(string[] args)
    {
        int port = 1433;
        string data = null;
        string saPassword = Environment.GetEnvironmentVariable("SQLSTUB_SA_PASSWORD");
        var envPort = Environment.GetEnvironmentVariable("SQLSTUB_PORT");
        if (!string.IsNullOrEmpty(envPort)) port = int.Parse(envPort);
        var envData = Environment.GetEnvironmentVariable("SQLSTUB_DATA");
        if (!string.IsNullOrEmpty(envData)) data = envData;
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i];
            string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value for " + a);
            switch (a)
            {
                case "--port": port = int.Parse(Next()); break;
                case "--data": data = Next(); break;
                case "--sa-password": saPassword = Next(); break;
                case "-h": case "--help":
                    Console.WriteLine("usage: SqlServerStub [--port N] [--data DIR] [--sa-password PWD]");
                    Console.WriteLine("  env: SQLSTUB_PORT, SQLSTUB_DATA, SQLSTUB_SA_PASSWORD");
                    return 0;
                default: Console.Error.WriteLine("unknown argument " + a); return 2;
            }
        }
        if (data == null)
            data = Path.Combine(AppContext.BaseDirectory.Contains("/bin/") ? Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../..")) : Directory.GetCurrentDirectory(), "data");
        if (saPassword == null)
        {
            Console.Error.WriteLine("warning: no sa password set (--sa-password or SQLSTUB_SA_PASSWORD); using empty password");
            saPassword = "";
        }
        var server = new Server(Path.GetFullPath(data), saPassword);
        // Binds to the loopback address only. An SQL Server instance with TCP enabled listens on
        // all addresses by default, so this one cannot be reached from other machines.
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {server.DataDir}");
        Console.Out.Flush();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            var t = new Thread(() => new Connection(server, client).Run()) { IsBackground = true };
            t.Start();
        }
    }
}
