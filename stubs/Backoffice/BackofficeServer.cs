// Stand-in for the maker's backoffice server: remote label config, banner images, key check,
// registration, update check and crash reports. It listens on 127.0.0.1 only and answers from its
// data files; as a licence server that knows no key, it always refuses a key and a registration.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class BackofficeServer
{
    // The program checks a banner's content type against StringTable id -1082044959, whose
    // stand-in text is the id itself.
    private const string ImageType = "-1082044959";

    private readonly HttpListener _listener = new HttpListener();
    private readonly string _prefix;
    private readonly string _data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

    public BackofficeServer(int port)
    {
        _prefix = "http://127.0.0.1:" + port + "/";
        _listener.Prefixes.Add(_prefix);
    }

    public static void Main(string[] args)
    {
        new BackofficeServer(int.Parse(args[0])).Start();
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        _listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        _listener.Close();
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            Answer(context);
        }
    }

    private void Answer(HttpListenerContext context)
    {
        var response = context.Response;
        var route = context.Request.Url.AbsolutePath.TrimStart('/');
        var file = Path.Combine(_data, Path.GetFileName(route));
        string json = null;
        switch (route)
        {
            case "config":
                json = File.ReadAllText(file + ".json").Replace("{base}", _prefix);
                break;
            case "update":
                json = File.ReadAllText(file + ".json");
                break;
            case "checkkey":
                json = "{\"code\":\"Error\",\"hash\":\"\"}";
                break;
            case "keyvalid":
                json = "{\"allowed\":false}";
                break;
            case "register":
                json = "{\"status\":\"Error\"}";
                break;
            case "crash":
                Console.WriteLine(new StreamReader(context.Request.InputStream).ReadToEnd());
                json = "{}";
                break;
        }
        byte[] body = new byte[0];
        if (json != null)
        {
            response.ContentType = "application/json";
            body = Encoding.UTF8.GetBytes(json);
        }
        else if (route.EndsWith(".png") && File.Exists(file))
        {
            response.ContentType = ImageType;
            body = File.ReadAllBytes(file);
        }
        else
        {
            response.StatusCode = 404;
        }
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body, 0, body.Length);
        response.Close();
    }
}
