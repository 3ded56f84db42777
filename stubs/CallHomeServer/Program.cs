// Stands in for the Ixdavan call-home server, which can't be had here.
// dotnet run --project stubs/CallHomeServer -- PORT
using System;
using System.IO;
using System.Threading;

using CallHomeServer;

var releases = CallHomeServerStandIn.LoadReleases(Path.Combine(AppContext.BaseDirectory, "releases.json"));
new CallHomeServerStandIn(int.Parse(args[0]), releases).Start();
Console.WriteLine($"call-home server stand-in listening on http://localhost:{args[0]}/");
Thread.Sleep(Timeout.Infinite);
