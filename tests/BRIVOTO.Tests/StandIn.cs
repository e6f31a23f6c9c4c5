using System;
using System.Net;
using System.Net.Sockets;
using Setup;

// Starts the backoffice stand-in on a free loopback port and points the program's client at it.
internal static class StandIn {
    internal static BackofficeServer Start() {
        int port = FreePort();
        var server = new BackofficeServer(port);
        server.Start();
        Environment.SetEnvironmentVariable(Backoffice.BaseAddressVariable, "http://127.0.0.1:" + port + "/");
        return server;
    }

    internal static void Stop(BackofficeServer server) {
        server.Stop();
        Environment.SetEnvironmentVariable(Backoffice.BaseAddressVariable, null);
    }

    internal static int FreePort() {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
